using SolleTo.Sounds;

namespace SoundsModule
{
    /// <summary>
    /// Hands its context's SoundManager to SoundProvider while the context lives.
    /// </summary>
    public class SoundManagerBridge : SharedObject
    {
        public override void Init()
        {
            SoundProvider.Manager = GetSharedObject<SoundManager>();
        }

        public override void Dispose()
        {
            SoundProvider.Manager = null;
        }
    }
}
