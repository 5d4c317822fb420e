namespace PlayerModule
{
    /// <summary>
    /// Whether the player may fight: by the map zone the player stands in, true in a fight zone,
    /// false in a zone without fights, null in none.
    /// </summary>
    public class PlayerConflictStatus
    {
        public bool? InConflictByZoneRules;
    }
}
