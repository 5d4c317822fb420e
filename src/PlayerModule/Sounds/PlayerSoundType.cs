/*
 * Each sound category is a distinct single bit, so values can be ORed; no member equals zero.
 */
namespace PlayerModule.Sounds
{
    public enum PlayerSoundType
    {

        Common = 1 << 1,
        WalkStep = 1 << 2,
        Contact = 1 << 4,
        InflictDamage = 1 << 5,
        InflictDamageOnline = 1 << 6,

        VoxelBreak = 1 << 7,
    }
}
