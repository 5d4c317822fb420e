namespace WindowsModule
{
    /// <summary>
    /// The WindowsManager of the game context, for callers that hold none.
    /// </summary>
    public static class WindowsManagerShortcut
    {
        public static void ToggleWindow(GameWindow window)
        {
            Shared.Get<WindowsManager>().ToggleWindow(window);
        }

        public static void CloseAll()
        {
            Shared.Get<WindowsManager>().CloseAll();
        }
    }
}
