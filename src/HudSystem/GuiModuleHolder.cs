using System;
using System.Collections.Generic;

namespace HudSystem
{
    /// <summary>
    /// The HUD parts and windows in use, one of each type. Add makes a new one and replaces (and
    /// disposes) the one held before.
    /// </summary>
    public static class GuiModuleHolder
    {
        private static readonly Dictionary<Type, GuiModlule> modules_ = new Dictionary<Type, GuiModlule>();

        public static T Add<T>() where T : GuiModlule, new()
        {
            GuiModlule previous;
            if (modules_.TryGetValue(typeof(T), out previous))
            {
                previous.Dispose();
            }
            var module = new T();
            modules_[typeof(T)] = module;
            return module;
        }
    }
}
