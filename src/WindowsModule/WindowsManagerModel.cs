using System.Collections.Generic;

namespace WindowsModule
{
    /// <summary>
    /// The open windows, back to front: the front window is the last one.
    /// </summary>
    public class WindowsManagerModel
    {
        public readonly List<GameWindow> Windows = new List<GameWindow>();

        public bool allowAnimations = true;
        public float animationTime = 0.3f;

        public int FrontWindowIndex
        {
            get { return Windows.Count - 1; }
        }
    }
}
