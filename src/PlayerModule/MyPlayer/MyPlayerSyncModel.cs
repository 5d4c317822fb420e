using NativeAmf;
using RemoteData;
using UnityEngine;

namespace PlayerModule.MyPlayer
{
    /// <summary>
    /// Fills the local player's model from the sync's player node: pers_id, nickname, position,
    /// health, armor, selected_artikul and skin_id (the pers_id is also who the game plays as). A key
    /// the node lacks leaves its value as it was.
    /// </summary>
    public class MyPlayerSyncModel : SyncModel
    {
        public override void Sync(AmfPtr data, bool silent)
        {
            if (!TryGetNode(data, out source, "player"))
            {
                return;
            }
            PlayerModel model = Shared.Get<MyPlayerModel>().model;
            string text;
            if (TryGetString("pers_id", out text))
            {
                model.persId = text;
                // Who the game plays as, the analytics' user id too.
                Shared.Get<LoginModel>().PersId = text;
                StatisticsData.values[StatisticsDataKey.PERS_ID] = () => text;
            }
            if (TryGetString("nickname", out text))
            {
                model.nickname = text;
            }
            VectorMessage position;
            if (TryGetObject("position", out position))
            {
                model.Position = new Vector3((float) position.x, (float) position.y, (float) position.z);
            }
            int? health, armor;
            TryGetIntNullable("health", out health);
            TryGetIntNullable("armor", out armor);
            model.SetHealth(HealthChangeReason.ServerSync, health, armor);
            int artikul;
            if (TryGetInt("selected_artikul", out artikul))
            {
                model.SelectedArtikul = artikul;
            }
            int skinId;
            if (TryGetInt("skin_id", out skinId))
            {
                model.SkinId = skinId;
            }
            if (!silent)
            {
                Log.Online(model.ToString());
            }
        }
    }
}
