// Stand-in for UnityEngine's Screen: a fixed 1280x720 desktop window.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1280;

        public static int height => 720;

        public static float dpi => 96f;

        public static Rect safeArea => new Rect(0f, 0f, width, height);

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        /// <summary>Seconds before the screen dims; -1 (SleepTimeout.NeverSleep) keeps it on.</summary>
        public static int sleepTimeout { get; set; } = -2;
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }
}
