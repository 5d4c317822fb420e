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

        /// <summary>
        /// The one held, or a new one added.
        /// </summary>
        public static T GetOrAdd<T>() where T : GuiModlule, new()
        {
            T module;
            return TryGet(out module) ? module : Add<T>();
        }

        /// <summary>
        /// Add, with the module held under the interface TAlias too.
        /// </summary>
        public static T AddAlias<T, TAlias>() where T : GuiModlule, TAlias, new()
        {
            var module = Add<T>();
            modules_[typeof(TAlias)] = module;
            return module;
        }

        /// <summary>
        /// The one held under the type (a module type or an alias), if any.
        /// </summary>
        public static bool TryGet<T>(out T module)
        {
            GuiModlule held;
            var found = modules_.TryGetValue(typeof(T), out held) && held is T;
            module = found ? (T) (object) held : default(T);
            return found;
        }

        /// <summary>
        /// Disposes the one held and forgets it.
        /// </summary>
        public static void Remove<T>() where T : GuiModlule
        {
            GuiModlule held;
            if (modules_.TryGetValue(typeof(T), out held))
            {
                modules_.Remove(typeof(T));
                held.Dispose();
            }
        }

        /// <summary>
        /// Remove, for the module given (nothing when another one is held under its type).
        /// </summary>
        public static void Remove<T>(T module) where T : GuiModlule
        {
            GuiModlule held;
            if (modules_.TryGetValue(typeof(T), out held) && held == module)
            {
                Remove<T>();
            }
        }

        /// <summary>
        /// The one held; throws when none was added.
        /// </summary>
        public static T Get<T>() where T : GuiModlule
        {
            return (T) modules_[typeof(T)];
        }

        public static void Get<T>(out T module) where T : GuiModlule
        {
            module = Get<T>();
        }
    }
}
