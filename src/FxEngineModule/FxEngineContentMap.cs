using System.Collections.Generic;
using SolleTo.Content;

namespace FxEngineModule
{
    /// <summary>
    /// The fx tables: the effects, the anchors they attach to, the moments they play at, and the
    /// fx settings.
    /// </summary>
    public class FxEngineContentMap : ContentMapBase
    {
        public static Dictionary<int, FxEntries> Fx;
        public static Dictionary<int, AnchorsEntries> Anchors;
        public static Dictionary<int, MomentsEntries> Moments;
        public static FxSettingsEntry FxSettings;

        public override void Deserialize()
        {
            Fx = ReadInt<FxEntries>("fx");
            Anchors = ReadInt<AnchorsEntries>("anchors");
            Moments = ReadInt<MomentsEntries>("moments");
            base.Deserialize();
        }

        public override void DeserializeSettings()
        {
            FxSettings = new FxSettingsEntry();
            FxSettings.Deserialize();
        }
    }
}
