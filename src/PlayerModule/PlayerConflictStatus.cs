namespace PlayerModule
{
    /// <summary>
    /// Whether the player may fight: by the map zone the player stands in, true in a fight zone,
    /// false in a zone without fights, null in none.
    /// </summary>
    public class PlayerConflictStatus
    {
        public bool? InConflictByZoneRules;

        /// <summary>
        /// Immune to hits by its role (a mob the server marks immune).
        /// </summary>
        public bool ImmuneByRole { get; private set; }

        public void Init()
        {
            InConflictByZoneRules = null;
            ImmuneByRole = false;
        }

        /// <summary>
        /// One makes immune, any other value not.
        /// </summary>
        public void SetImmune(int? immune)
        {
            ImmuneByRole = immune == 1;
        }

        /// <summary>
        /// In a zone without fights.
        /// </summary>
        public bool InSafeZone
        {
            get { return InConflictByZoneRules == false; }
        }

        /// <summary>
        /// Both may fight where they stand.
        /// </summary>
        public bool InConflictWith(PlayerModel other)
        {
            return !InSafeZone && !other.conflictStatus.InSafeZone;
        }

        public bool InConflictWithMyPlayer()
        {
            return InConflictWith(Shared.Get<MyPlayer.MyPlayerModel>().model);
        }
    }
}
