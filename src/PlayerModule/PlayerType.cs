namespace PlayerModule
{
    /// <summary>
    /// What a PlayerModel stands for: a player (the local one or another) or a mob.
    /// </summary>
    public enum PlayerType
    {
        Player,
        Mob
    }
}
