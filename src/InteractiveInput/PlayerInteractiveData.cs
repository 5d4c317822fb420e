/*
 * Integer code constants for interactive input, in groups for enabled state, player action, hold
 * type, look-at target, selected item kind and input source. Each group numbers its codes from 1,
 * so a default 0 never matches a named constant. Hold type and source each have a ToString helper
 * that maps codes to readable names and returns "Unknown" for any other value.
 */
using UnityEngine;
namespace InteractiveInput
{
    public class PlayerInteractiveData
    {
        /// <summary>
        /// DISABLED is 1 and ENABLED is 2, so an unset 0 is neither.
        /// </summary>
        public const int DISABLED = 1;
        public const int ENABLED = 2;
        public class PlayerAction
        {
            public const int BUILD = 1;
            public const int DIG = 2;
            public const int ATTACK = 3;
            public const int ACTIVATE = 4;
        }

        public class HoldType
        {
            public const int TAP = 1; // Короткое нажатие
            public const int HOLD_INSTANT = 2; // Длинное нажатие
            public const int HOLD_DELAY = 3; // Длинное нажатие

            /// <summary>
            /// Maps 1, 2 and 3 to their names, so 3 gives "Hold delayed"; any other code, including
            /// 0, falls through to "Unknown".
            /// </summary>
            internal static string ToString(int source)
            {
                switch (source)
                {
                    case HOLD_DELAY: 
                        return "Hold delayed";
                    case HOLD_INSTANT: 
                        return "Hold instant";
                    case TAP: 
                        return "Tap";

                }
                return "Unknown";
            }
        }

        /// <summary>
        /// Look-at codes 1 to 5 name what the player is aiming at, from any point up to another
        /// player.
        /// </summary>
        public class LookAt
        {
            public const int ANYWHERE = 1;
            public const int DIGGABLE_VOXEL = 2;
            public const int INTERACTABLE_VOXEL = 3;
            public const int SHAPE = 4;
            public const int PLAYMATE = 5;
        }

        public class Selected
        {
            public const int VOXEL = 1;
            public const int WEAPON = 2;
            public const int MELEE = 3;
            public const int RANGE = 4;
        }

        public class Source
        {
            public const int BUTTON = 1;
            public const int ROTATE_ZONE = 2;
            public const int SCREEN = 3;
            internal static float volume;

            /// <summary>
            /// Follows the hold-type helper: 2 gives "Rotate Zone" and 7 gives "Unknown".
            /// </summary>
            internal static string ToString(int source)
            {
                switch (source)
                {
                    case BUTTON:
                        return "Button";
                    case ROTATE_ZONE:
                        return "Rotate Zone";
                    case SCREEN:
                        return "Screen";
                }
                return "Unknown";
            }
        }
    }
}
