using SolleTo.Sounds;

namespace SoundsModule
{
    /// <summary>
    /// The sounds of players' actions: a sound with the context of the player it belongs to.
    /// </summary>
    public class PlayersSoundsManager : SharedObject
    {
        public SoundInstance ReportAction(SoundInfo info, ISoundContext context)
        {
            return SoundProvider.Play(info);
        }
    }
}
