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

        /// <summary>
        /// The window of the type, made at its first toggle.
        /// </summary>
        public static void ToggleWindow<T>() where T : GameWindow, new()
        {
            GameWindow window;
            if (!windows_.TryGetValue(typeof(T), out window))
                windows_[typeof(T)] = window = new T();
            ToggleWindow(window);
        }

        private static readonly System.Collections.Generic.Dictionary<System.Type, GameWindow> windows_ = new System.Collections.Generic.Dictionary<System.Type, GameWindow>();

        public static void CloseAll()
        {
            Shared.Get<WindowsManager>().CloseAll();
        }
    }
}
