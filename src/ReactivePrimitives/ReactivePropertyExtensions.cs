namespace ReactivePrimitives
{
    /// <summary>
    /// Raising a flag: a game-state signal such as the exit of the prime game.
    /// </summary>
    public static class ReactivePropertyExtensions
    {
        public static void True(this ReactiveProperty<bool> flag)
        {
            flag.Value = true;
        }
    }
}
