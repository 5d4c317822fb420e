/// <summary>
/// Contexts by how early they come: High is the application's, which outlives the game's.
/// </summary>
public static class Priority
{
    public const int High = (int) GameContext.Application;
}
