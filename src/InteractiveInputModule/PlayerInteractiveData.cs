namespace InteractiveInputModule
{
    /// <summary>
    /// Integer codes shared with content data and the input code; renumbering breaks matching
    /// against loaded rules.
    /// </summary>
    public class PlayerInteractiveData
    {
        public const int DISABLED = 1;

        public const int ENABLED = 2;

        /// <summary>
        /// Matched against PlayerInteractiveEntries.PlayerAction, as in the attack and dig wear
        /// check.
        /// </summary>
        public class PlayerAction
        {
            public const int ACTIVATE = 4;
            public const int ATTACK = 3;
            public const int BUILD = 1;
            public const int DIG = 2;
        }

        /// <summary>
        /// TAP comes from a click and HOLD_DELAY from a hold reached by duration.
        /// </summary>
        public class HoldType
        {
            public const int HOLD_DELAY = 3;

            public const int HOLD_INSTANT = 2;

            public const int TAP = 1;

            public const int Click = TAP;

            public const int HoldInstant = HOLD_INSTANT;

            public const int HoldDelay = HOLD_DELAY;

            /// <summary>
            /// Unknown codes give "Unknown" instead of throwing.
            /// </summary>
            internal static string ToString(int source)
            {
                switch (source)
                {
                    case HOLD_DELAY: return "Hold delayed";
                    case HOLD_INSTANT: return "Hold instant";
                    case TAP: return "Tap";
                    default: return "Unknown";
                }
            }
        }

        public class LookAt
        {
            public const int ANYWHERE = 1;
            public const int DIGGABLE_VOXEL = 2;
            public const int INTERACTABLE_VOXEL = 3;
            public const int PLAYMATE = 5;
            public const int SHAPE = 4;
        }

        public class Selected
        {
            public const int MELEE = 3;
            public const int RANGE = 4;
            public const int VOXEL = 1;
            public const int WEAPON = 2;
        }

        /// <summary>
        /// An entry's in_hand: the Selected code of what the player must hold. Weapon is a ranged
        /// weapon; Selected.WEAPON asks for any weapon; Hand (0) asks for nothing.
        /// </summary>
        public class InHand
        {
            public const int Hand = 0;
            public const int Voxel = Selected.VOXEL;
            public const int Melee = Selected.MELEE;
            public const int Weapon = Selected.RANGE;
        }

        /// <summary>
        /// An entry's editor_mode: Yes for the creative mode only.
        /// </summary>
        public class EditorMode
        {
            public const int Yes = ENABLED;
        }

        /// <summary>
        /// An entry's pvp_mode: Any (0) in or out of combat, Yes in combat only, DISABLED (1) out of
        /// combat only.
        /// </summary>
        public class PvpMode
        {
            public const int Any = 0;
            public const int Yes = ENABLED;
        }

        /// <summary>
        /// An entry's near_enemies: None (0) whatever the player looks at, Targeted while looking
        /// at an enemy, Nearby while not.
        /// </summary>
        public class NearEnemies
        {
            public const int None = 0;
            public const int Targeted = 1;
            public const int Nearby = 2;
        }

        public class Source
        {
            public const int BUTTON = 1;

            public const int ROTATE_ZONE = 2;

            public const int SCREEN = 3;

            public const int Button = BUTTON;

            /// <summary>
            /// A drag in the rotate zone.
            /// </summary>
            public const int DragUtility = ROTATE_ZONE;

            public const int Screen = SCREEN;

            internal static float volume;

            /// <summary>
            /// Unknown codes give "Unknown" instead of throwing.
            /// </summary>
            internal static string ToString(int source)
            {
                switch (source)
                {
                    case BUTTON: return "Button";
                    case ROTATE_ZONE: return "Rotate Zone";
                    case SCREEN: return "Screen";
                    default: return "Unknown";
                }
            }
        }
    }
}
