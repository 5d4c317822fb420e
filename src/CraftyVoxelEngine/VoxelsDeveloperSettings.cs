namespace CraftyVoxelEngine
{
    /// <summary>
    /// Developer switches of the OpenGL self-test.
    /// </summary>
    public static class VoxelsDeveloperSettings
    {
        /// <summary>
        /// Native rendering is used whatever the test reads back.
        /// </summary>
        public static bool alwaysSuccessOpenGLTest;

        /// <summary>
        /// The test frame stays on screen until a tap or click.
        /// </summary>
        public static bool hideSplashForOpenGLTest;
    }
}
