namespace WindowsModule
{
    /// <summary>
    /// Windows of one group other than None replace each other in front (UISort has the groups).
    /// </summary>
    public static class WindowExclusiveGroup
    {
        public const int None = 0;
    }
}
