using System.Collections.Generic;
using ArticulView;
using PlayerModule.MyPlayer;

namespace PlayerModule
{
    /// <summary>
    /// The skins of the content by id, each with whether the player has bought it (none at the start),
    /// and the one the player wears.
    /// </summary>
    public class PlayerSkinsManager : SharedObject
    {
        private MyPlayerModel myPlayerModel_;

        public Dictionary<int, SkinsEntryView> Skins { get; private set; }

        public override void OnDataLoaded()
        {
            GetSharedObject(out myPlayerModel_);
            Skins = new Dictionary<int, SkinsEntryView>();
            foreach (int skinId in ArticulViewContentMap.Skins.Keys)
            {
                Skins[skinId] = new SkinsEntryView();
            }
        }

        public void SetSkin(int skinId)
        {
            myPlayerModel_.model.SkinId = skinId;
        }

        public void OnSkinBoughtHandler(int skinId)
        {
            SkinsEntryView skin;
            if (Skins.TryGetValue(skinId, out skin))
            {
                skin.isBought = true;
            }
        }
    }
}
