/*
 * Gathers sound entries and groups them by flag bit. Add looks each id up in the global sounds
 * table. Close sorts the collected entries into per-flag lists and drops the staging list.
 * Contains and Get then query those lists. Close must run after the last Add and before any query:
 * Add fails once sounds_ is null, and the queries need map_.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using UnityEngine;

namespace SoundsListModule
{
    public class SoundsHolder
    {
        private Dictionary<int, List<SoundsModule.SoundsEntries>> map_;
        private List<SoundsModule.SoundsEntries>                  sounds_;

        public SoundsHolder()
        {
            sounds_ = new List<SoundsModule.SoundsEntries>();
        }

        public void Add(int soundId)
        {
            sounds_.Add(SoundsModule.SoundsContentMap.Sounds[soundId]);
        }

        public void Close()
        {
            map_ = new Dictionary<int, List<SoundsModule.SoundsEntries>>();

            foreach (var i in sounds_)
            {
                for(int j=0;j<4;j++)
                {
                    int flag = j;
                    
                    // Each of the four lowest bits maps to key index plus one, so flags 0b0101
                    // files the entry under keys 1 and 3. Higher bits are ignored.
                    if (EnumUtils.Contains(i.flags, 1 << flag))
                    {
                        map_.GetOrSet(flag + 1).Add(i);
                    }
                }
            }
            
            sounds_.Clear();
            sounds_ = null;
        }

        public bool Contains(int flag)
        {
            return map_.ContainsKey(flag);
        }

        public bool Get(int flag, out int soundId)
        {
            List<SoundsModule.SoundsEntries> value;
            if (map_.TryGetValue(flag, out value))
            {
                // The int overload of Random.Range excludes its upper bound, so the index stays
                // below Count and any entry can be chosen.
                var sound = value[UnityEngine.Random.Range(0, value.Count)];
                
                soundId = sound.id;
                return true;
            }

            soundId = 0;
            return false;
        }
    }
}
