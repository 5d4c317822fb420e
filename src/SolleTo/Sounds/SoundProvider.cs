using UnityEngine;

namespace SolleTo.Sounds
{
    /// <summary>
    /// Plays sounds from anywhere through the location's SoundManager; without one (no location
    /// loaded) nothing plays and null comes back.
    /// </summary>
    public static class SoundProvider
    {
        public static SoundsModule.SoundManager Manager { get; set; }

        public static SoundInstance Play(SoundInfo info)
        {
            return Manager != null ? Manager.Play(info) : null;
        }

        public static SoundInstance PlaySingleSound2D(int soundId)
        {
            return Play(new SoundInfo(soundId) { is2D = true });
        }

        public static SoundInstance PlayGroupSound3D(Vector3 position, int group)
        {
            return Play(new SoundInfo(group) { group = true, position = position });
        }
    }
}
