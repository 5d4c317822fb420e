/*
 * Three action enums, each with Idle as the zero default, plus a struct bundling flags, integer
 * action codes, a duration and a state name.
 */
namespace PlayerModule
{
    public enum PlayerMainAction
    {
        Idle,
        Dead,
        Acting
    }

    public enum PlayerMoveAction
    {
        Idle,
        Run,
        Jump
    }

    public enum PlayerActiveAction
    {
        Idle,
        Attack,
        Ability,
        Dig,
        EmptyClick,
        Flaunt,
    }

    /// <summary>
    /// Fields are public and mutable; default(PlayerActionArgs) has every flag false, every int and
    /// duration zero, and stateName null.
    /// </summary>
    public struct PlayerActionArgs
    {
        public bool isAttack;
        public bool isAction;
        public bool isReload;
        public bool isEmpty;

        public int willAction;
        public int resultAction;
        public int indexedAction;
        public int index;

        public float duration;

        public string stateName;
    } 
}
