namespace CraftModule
{
    /// <summary>
    /// The kinds of item window, and the buy button of the goal window.
    /// </summary>
    public enum ItemWindows
    {
        Goal,
        Take,
        GoalBuyButton
    }
}
