// Stand-in for UnityEngine's Application: the editor's play mode on a desktop, with data folders of this run.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string persistentDataPath_;

        /// <summary>The last URL given to OpenURL (nothing is opened).</summary>
        internal static string openedUrl_;

        /// <summary>./PersistentData under the current directory, made on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistentDataPath_ == null)
                {
                    persistentDataPath_ = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                    Directory.CreateDirectory(persistentDataPath_);
                }
                return persistentDataPath_;
            }
        }

        /// <summary>The StreamingAssets folder shipped beside the program.</summary>
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>
        /// The program's own folder, while Unity's editor gives the project's Assets folder.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>
        /// Reports the Windows editor whatever the operating system.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.WindowsEditor;

        public static bool isEditor => true;

        public static bool isPlaying => true;

        /// <summary>
        /// Fixed here, while Unity reads these from the project's Player settings.
        /// </summary>
        public static string version => "1.0";

        public static string identifier => "com.game.client";

        /// <summary>
        /// Always English and a LAN connection, while Unity asks the machine.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;

        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Ignored, as in the editor's play mode.</summary>
        public static void Quit()
        {
        }

        public static void OpenURL(string url)
        {
            openedUrl_ = url;
        }

        internal static void Reset()
        {
            persistentDataPath_ = null;
            openedUrl_ = null;
            targetFrameRate = -1;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Hungarian = 18,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }
}
