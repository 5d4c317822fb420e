using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// One pointer, key or button press from its start to its release: where it started and is
    /// now (screen pixels), whether it is on the UI, which zone of the screen it is in, and the
    /// click utility that turns it into press, hold, release and click events.
    /// </summary>
    public class InputInstance
    {
        public readonly int fingerId;
        public MobileInputType type;
        public Vector2 StartPressPosition;
        public Vector2 CurrentPosition;

        public InputInstance(bool isUI, int fingerId)
        {
            IsUI = isUI;
            this.fingerId = fingerId;
            ClickUtility = new InputClickUtility(this);
        }

        public bool IsUI { get; private set; }

        /// <summary>
        /// On a UI element that lets the press through to the game as well.
        /// </summary>
        public bool IsIgnoredUI { get; set; }

        public ClickUtility<InputInstance> ClickUtility { get; private set; }
    }
}
