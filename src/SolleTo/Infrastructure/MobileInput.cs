using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The camera turn asked for by touches in the rotate zone: the pixels they moved this frame
    /// times the touch sensitivity. Move is the walk the touch on the move joystick asks for: how
    /// far it is from where it began, in joystick radii, at most one.
    /// </summary>
    public class MobileInput
    {
        public float touchSensitivity;

        public Vector2 Rotation { get; private set; }

        public Vector2 Move { get; private set; }

        internal void SetDrag(Vector2 pixels)
        {
            Rotation = pixels * touchSensitivity;
        }

        internal void SetMove(Vector2 radii)
        {
            Move = radii.sqrMagnitude > 1f ? radii.normalized : radii;
        }
    }
}
