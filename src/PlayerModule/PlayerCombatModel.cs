namespace PlayerModule
{
    /// <summary>
    /// The player's combat state.
    /// </summary>
    public class PlayerCombatModel
    {
        public bool InCombat { get; set; }
    }
}
