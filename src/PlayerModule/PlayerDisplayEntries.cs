using SolleTo.Content;

namespace PlayerModule
{
    /// <summary>
    /// How a kind of player is shown: nickname colours ("RRGGBB") in and out of a fight, and
    /// whether its health shows then (1 or 0).
    /// </summary>
    public class PlayerDisplayEntries : ContentItem
    {
        public int id;

        public string FightColor { get; set; }

        public string CalmColor { get; set; }

        public int FightHealthVisible { get; set; }

        public int CalmHealthVisible { get; set; }

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            FightColor = TryGetString("fight_color", string.Empty);
            CalmColor = TryGetString("calm_color", string.Empty);
            FightHealthVisible = TryGetInt("fight_health_visible", 0);
            CalmHealthVisible = TryGetInt("calm_health_visible", 0);
            base.Deserialize();
        }
    }
}
