using System;

namespace FastLog
{
    /// <summary>
    /// The name some files import the game's log under: every call goes to the global Log.
    /// </summary>
    public static class Log
    {
        public static void Info(string format, params object[] args)
        {
            global::Log.Info(format, args);
        }

        public static void Warning(string format, params object[] args)
        {
            global::Log.Warning(format, args);
        }

        public static void Error(string format, params object[] args)
        {
            global::Log.Error(format, args);
        }

        public static void Exception(Exception exception)
        {
            global::Log.Exception(exception);
        }
    }
}
