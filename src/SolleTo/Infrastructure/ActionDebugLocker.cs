/*
 * Three static switches, all on by default, for audio, projectiles and animations.
 */
namespace SolleTo.Infrastructure
{
    public class ActionDebugLocker
    {
        public static bool audio = true;
        public static bool projectile = true;
        public static bool animations = true;
    }
}
