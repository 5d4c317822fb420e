/*
 * View modes for the local player: first person, third person from behind, or first person aiming.
 */
namespace PlayerModule
{
    namespace MyPlayer
    {
        public enum MyPlayerVisibleMode
        {
            FirstPerson,
            ThirdPersonBack,
            FirstPersonAiming
        }
    }
}
