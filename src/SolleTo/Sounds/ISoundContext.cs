namespace SolleTo.Sounds
{
    /// <summary>
    /// Whose sound an effect plays (a player's, for the players' sounds manager); an effect
    /// without one plays through SoundProvider.
    /// </summary>
    public interface ISoundContext
    {
    }
}
