using System;
using System.Collections.Generic;

namespace BuffsModule
{
    /// <summary>
    /// The buffs a player has, one of each id; BuffAdded and BuffRemoved fire as they come and go.
    /// </summary>
    public class PlayerBuffsModel
    {
        private readonly Dictionary<int, BuffModel> buffs_ = new Dictionary<int, BuffModel>();

        public event Action<BuffModel> BuffAdded;
        public event Action<int> BuffRemoved;

        public void Add(BuffModel buff)
        {
            buffs_[buff.id] = buff;
            BuffAdded.SafeInvoke(buff);
        }

        public void Remove(int id)
        {
            if (buffs_.Remove(id))
            {
                BuffRemoved.SafeInvoke(id);
            }
        }
    }
}
