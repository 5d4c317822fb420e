/*
 * Plays entries of SoundsContentMap.Sounds and tracks them until they stop. Play picks an entry by
 * id, or a random member of a group, and starts a SoundInstance under the "Sounds" root object.
 * Init creates that root and subscribes Update to the context's UnityEvent, so Init must run
 * before Play. Each frame, Update lets every instance stop itself when its time is over and then
 * drops the stopped ones. Dispose stops every sound and destroys the root.
 */
using System.Collections.Generic;
using System.Linq;
using SolleTo.Infrastructure;
using SolleTo.Sounds;
using UnityEngine;

namespace SoundsModule
{
    /// <summary>
    /// Plays the sounds of the table: a sound by id or a random one of a group, under one "Sounds"
    /// object, and stops each when its time is over.
    /// </summary>
    public class SoundManager : SharedObject
    {
        /// <summary>
        /// A stopped instance stays in this list until the next Update removes it.
        /// </summary>
        private readonly List<SoundInstance> playing_ = new List<SoundInstance>();
        private GameObject root_;
        private UnityEvent unityEvent_;

        public IList<SoundInstance> Playing
        {
            get { return playing_; }
        }

        public override void Init()
        {
            root_ = new GameObject("Sounds");
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_?.Unsubscribe(UnityEventType.Update, Update);
            // Walks a copy, so the list can change during the loop without breaking it.
            foreach (var sound in playing_.ToArray())
            {
                sound.Stop();
            }
            playing_.Clear();
            if (root_ != null)
            {
                Object.Destroy(root_);
            }
        }

        /// <summary>
        /// Null when the table has no such sound or group.
        /// </summary>
        public SoundInstance Play(SoundInfo info)
        {
            SoundsEntries sound = null;
            if (info.group)
            {
                var group = SoundsContentMap.Sounds.Values.Where(s => s.group == info.id).ToList();
                if (group.Count > 0)
                {
                    // The integer Random.Range excludes its maximum, so a group of 3 entries gives
                    // index 0, 1 or 2.
                    sound = group[Random.Range(0, group.Count)];
                }
            }
            else
            {
                SoundsContentMap.Sounds.TryGetValue(info.id, out sound);
            }
            if (sound == null)
            {
                Log.Error("No sound {0} (group {1})", info.id, info.group);
                return null;
            }
            // root_ exists only after Init.
            var instance = new SoundInstance(sound, info, root_.transform);
            playing_.Add(instance);
            return instance;
        }

        private void Update()
        {
            foreach (var sound in playing_.ToArray())
            {
                sound.Update();
            }
            // Drops instances stopped by their own timer or by a caller's Stop.
            playing_.RemoveAll(sound => !sound.IsPlaying);
        }
    }
}
