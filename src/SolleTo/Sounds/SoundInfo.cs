using UnityEngine;

namespace SolleTo.Sounds
{
    /// <summary>
    /// A request for a sound: a sound id, or a group id when group is set; played at position
    /// unless it is a 2D sound.
    /// </summary>
    public class SoundInfo
    {
        public readonly int id;
        public bool group;
        public bool is2D;
        public Vector3 position;

        public SoundInfo(int id)
        {
            this.id = id;
        }
    }
}
