/*
 * Plays one container's fx entries, grouped by moment name, with instances taken from the shared
 * FxPoolManager. The constructor fetches the pool and preloads each entry the pool does not
 * already hold. Each HandleMoment call takes new instances for every entry of that moment and
 * tracks them until they are released. Completed fires when the last tracked instance is released,
 * and Dispose releases any that remain.
 */
using System;
using System.Collections.Generic;
using SolleTo.Attributes;
using SolleTo.Audio;
using SolleTo.Shared;
using SolleTo.Sounds;
using SolleTo.Utils.Unity;
using SolleTo.Visual.MonoBahaviour;
using UnityEngine;


namespace FxModule
{
    [Obsolete]
    public class ObsoleteFxView : IDisposable
    {
        public event Action Completed;

        public bool IsPlaying { get { return instances_ != null && instances_.Count > 0; } }

        public ISoundContext SoundContext { get; set; }
        
        readonly GameObject container_;
        readonly FxEntries[] fxEntries_;
        readonly FxPoolManager fxPoolManager;
        List<FxInstance> instances_;
        Dictionary<string, List<FxEntries>> fxEntriesByMoment_;
        int context_;

        /// <summary>
        /// Returns early, leaving the container and entries unset, when no pool exists or developer
        /// settings hide fx. Later HandleMoment calls then find no entries and return false.
        /// </summary>
        public ObsoleteFxView(int context, GameObject container, FxEntries[] fxEntries, ISoundContext soundContext = null)
        {
            this.context_ = context;
            if (!Shared.TryGet(out fxPoolManager))
            {
                Exc.Report(3008, "FxView created after state is over");
                return;
            }
            if (DeveloperSettings.hideFx)
                return;
                
            container_ = container;
            fxEntries_ = fxEntries;

            PreloadFx();
        }
        
        public void Dispose()
        {
            // Completed is cleared first so the releases below cannot fire it. The loop runs from
            // the end, so an instance that removes itself from the list during release does not
            // shift the ones still to visit.
            Completed = null;
            if (instances_ != null)
            {
                for (int i = instances_.Count - 1; i >= 0; --i)
                {
                    instances_[i].Release();
                }
                instances_.Clear();
            }
        }

        /// <summary>
        /// Builds the moment-name map on the first call and reuses it afterwards. Returns null when
        /// there are no entries at all or none for the given moment.
        /// </summary>
        public List<FxEntries> GetEntriesByMoment(string fxMoment)
        {
            if (fxEntries_ == null || fxEntries_.Length == 0)
                return null;

            if (fxEntriesByMoment_ == null)
                fxEntriesByMoment_ = ParseEntriesByMoment(fxEntries_);

            List<FxEntries> entries;
            fxEntriesByMoment_.TryGetValue(fxMoment, out entries);
            return entries;
        }


        /// <summary>
        /// Each call adds new instances, so overlapping moments are tracked in one list, and
        /// Completed fires only after the last of them is released. point may be null and is passed
        /// through to Play.
        /// </summary>
        public bool HandleMoment(string fxMoment, Vector3? point = null)
        {
            var entries = GetEntriesByMoment(fxMoment);
            if (entries == null || entries.Count == 0)
                return false;

            if (instances_ == null)
            {
                instances_ = new List<FxInstance>();
            }

            for (int i = 0; i < entries.Count; ++i)
            {
                var item = entries[i];
                var args = new FxArgs<FxInstance>(item.id);
                args.layer = context_;
                var instance = fxPoolManager.Get(args);
                instances_.Add(instance);

                instance.Play(point, container_, SoundContext);
                instance.ReleaseHappened = () =>
                {
                    instances_.Remove(instance);
                    if (instances_.Count == 0)
                        Completed.SafeInvoke();
                };
            }
            return true;
        }

        /// <summary>
        /// Takes one instance for each entry the pool does not yet hold and asks it to release
        /// after loading, so the assets are loaded before the first moment.
        /// </summary>
        private void PreloadFx()
        {
            if (fxEntries_ == null)
                return;
            
            for (int i = 0; i < fxEntries_.Length; ++i)
            {
                var item = fxEntries_[i];
                if (fxPoolManager.Exists<FxInstance>(item.id))
                    continue;
                var args = new FxArgs<FxInstance>(item.id);
                args.layer = context_;
                var instance = fxPoolManager.Get(args);
                instance.TryReleaseAfterLoad();
            }
        }
        
        /// <summary>
        /// Groups entries by the name of their moment row and drops entries whose moment_id has no
        /// row. For example, two entries with moment_id 5, whose row is named X, end up in one list
        /// under X.
        /// </summary>
        private static Dictionary<string, List<FxEntries>> ParseEntriesByMoment(FxEntries[] fxEntries)
        {
            var entriesByMoment = new Dictionary<string, List<FxEntries>>();
            for (int i = 0; i < fxEntries.Length; ++i)
            {
                var item = fxEntries[i];
                ArtikulGraphics.MomentsEntries momentEntry;
                if (ArtikulGraphics.ArtikulGraphicsMap.Moments.TryGetValue(item.moment_id, out momentEntry))
                {
                    List<FxEntries> entries;
                    if (!entriesByMoment.TryGetValue(momentEntry.name, out entries))
                    {
                        entries = new List<FxEntries>();
                        entriesByMoment[momentEntry.name] = entries;
                    }
                    entries.Add(item);
                }
            }
            return entriesByMoment;
        }
    }
}
