using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The camera turn asked for by touches in the rotate zone: the pixels they moved this frame
    /// times the touch sensitivity.
    /// </summary>
    public class MobileInput
    {
        public float touchSensitivity;

        public Vector2 Rotation { get; private set; }

        internal void SetDrag(Vector2 pixels)
        {
            Rotation = pixels * touchSensitivity;
        }
    }
}
