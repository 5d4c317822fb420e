// Stand-in for UnityEngine's Time: game and real time as advanced by EngineHost.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        private static float timeScale_ = 1f;

        /// <summary>Game seconds since the start, scaled by timeScale.</summary>
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float unscaledTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        /// <summary>Seconds of frames run since the start (the frame loop's clock, not the wall clock).</summary>
        public static float realtimeSinceStartup { get; private set; }

        public static float timeSinceLevelLoad => time;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return timeScale_; }
            set { timeScale_ = value < 0f ? 0f : value; }
        }

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            unscaledTime += delta;
            realtimeSinceStartup += delta;
            deltaTime = delta * timeScale_;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            unscaledTime = 0f;
            unscaledDeltaTime = 0f;
            realtimeSinceStartup = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
            timeScale_ = 1f;
        }
    }
}
