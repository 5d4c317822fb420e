/*
 * Static developer toggles for muting the local player's sounds and other players' sounds; both
 * are off by default.
 */
using SolleTo.ContentSettings;
using JetBrains.Annotations;
using UnityEngine;

namespace SoundsModule
{
    [DeveloperSettings]
    [UsedImplicitly]
    public class SoundsDeveloperSettings 
    {
        public static bool muteMyPlayerSounds = false;
        public static bool muteNotMyPlayerSounds = false;
    }
}
