// Stand-in for UnityEngine's audio clip: a named clip that plays nothing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20
    }
}
