using ContentSettingsModule;

namespace SoundsModule
{
    /// <summary>
    /// The sounds of a match's result (victory, draw and defeat) and of the end of a trip.
    /// </summary>
    public class SoundSettingsEntry : SettingsItem
    {
        public int battleVictory;
        public int battleDraw;
        public int battleDefeat;
        public int relocationComplete;

        public override void Deserialize()
        {
            battleVictory = TryGetInt("battleVictory", 0);
            battleDraw = TryGetInt("battleDraw", 0);
            battleDefeat = TryGetInt("battleDefeat", 0);
            relocationComplete = TryGetInt("relocationComplete", 0);
            base.Deserialize();
        }
    }
}
