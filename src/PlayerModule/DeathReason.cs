/*
 * Death reasons; Undefined is -1, so Empty is zero and the default value.
 */
namespace PlayerModule
{
    namespace MyPlayer
    {
        public enum DeathReason
        {
            Undefined = -1,
            Empty,
            Killer,
            Suicide,
            Water,
            Food
        }
    }
}
