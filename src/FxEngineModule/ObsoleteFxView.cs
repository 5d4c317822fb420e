/*
 * Plays the fx entries of one container outside the graphics item flow. The constructor takes the
 * shared FxPoolManager and warms a pool for each entry. HandleMoment groups entries by moment
 * name, takes one pooled instance per entry, plays it at the optional point anchored to the
 * container, and tracks it until release. Completed fires when the last tracked instance is
 * released, and Dispose releases whatever remains.
 */
using System;
using System.Collections.Generic;
using SolleTo.Sounds;
using FxEngineModule;
using GraphicsLoaderModule;
using UnityEngine;

namespace FxEngineModule
{
    [Obsolete]
    public class ObsoleteFxView : IDisposable
    {
        private readonly GameObject container_;
        private readonly FxEntries[] fxEntries_;
        private readonly FxPoolManager fxPoolManager;
        private List<FxInstance> instances_;
        private Dictionary<string, List<FxEntries>> fxEntriesByMoment_;
        private int context_;

        public event Action Completed;

        public bool IsPlaying {
            get
            {
                return instances_ != null && instances_.Count > 0;
            }
        }

        /// <summary>
        /// Устанвка звукового контекста для загружаемых звуков эффекта 
        /// </summary>
        public ISoundContext SoundContext { get; set; }

        public ObsoleteFxView(int context, GameObject container, FxEntries[] fxEntries, ISoundContext soundContext = null)
        {
            context_ = context;
            // Without a pool manager, or with hideFx set, fxEntries_ stays null, so HandleMoment
            // later returns false and nothing plays.
            if (!Shared.TryGet<FxPoolManager>(out fxPoolManager))
            {
                Exc.Report(3008, "FxView created after state is over");
                return;
            }

            if (DeveloperSettings.hideFx)
            {
                return;
            }
            container_ = container;
            fxEntries_ = fxEntries;
            PreloadFx();
        }

        public void Dispose()
        {
            // Handlers are dropped first so that releases done here do not raise Completed. The
            // loop runs backwards because an instance's ReleaseHappened callback may remove it
            // from instances_ while the loop is running.
            Completed = null;
            if (instances_ != null)
            {
                for (int i = instances_.Count - 1; i >= 0; i--)
                {
                    instances_[i].Release();
                }   
                instances_.Clear();
            }
        }

        /// <summary>
        /// Builds the moment lookup on first use; returns null when there are no entries or when a
        /// moment name has no entries.
        /// </summary>
        public List<FxEntries> GetEntriesByMoment(string fxMoment)
        {
            if (fxEntries_ == null || fxEntries_.Length == 0)
            {
                return null;
            }
            if (fxEntriesByMoment_ == null)
            {
                fxEntriesByMoment_ = ParseEntriesByMoment(fxEntries_);
            }
            List<FxEntries> res;
            fxEntriesByMoment_.TryGetValue(fxMoment, out res);
            return res;
        }

        public bool HandleMoment(string fxMoment, Vector3? point = null)
        {
            var entries = GetEntriesByMoment(fxMoment);
            if (entries == null || entries.Count == 0)
            {
                return false;
            }
            if (instances_ == null)
            {
                instances_ = new List<FxInstance>();
            }
            // Example: two entries for the same moment give two instances, and Completed fires
            // only after both are released.
            for (int i = 0; i < entries.Count; i++)
            {
                var entry = entries[i];
                // context_ is passed as the pool args layer, not as a Unity layer.
                var args = new FxArgs<FxInstance>(entry.Id)
                {
                    layer = context_
                };
                FxInstance fx = fxPoolManager.Get(args);
                instances_.Add(fx);
                FxEventArgs eventArgs = new FxEventArgs
                {
                    position = point,
                    anchor = container_,
                    soundContext = SoundContext
                };
                fx.Play(eventArgs);
                // The callback is set per instance and captures that iteration's fx, so it removes
                // only that one from the tracked list.
                fx.ReleaseHappened = () =>
                {
                    instances_.Remove(fx);
                    if (instances_.Count == 0)
                    {
                        Completed.SafeInvoke();
                    }
                };
            }
            return true;
        }

        /// <summary>
        /// Gets one instance only for ids whose FxInstance pool does not exist yet, which creates
        /// the pool, and asks the instance to release once loaded.
        /// </summary>
        private void PreloadFx()
        {
            if (fxEntries_ == null)
            {
                return;
            }
            for (int i = 0; i < fxEntries_.Length; i++)
            {
                FxEntries entries = fxEntries_[i];
                if (!fxPoolManager.Exists<FxInstance>(entries.Id))
                {
                    var args = new FxArgs<FxInstance>(entries.Id)
                    {
                        layer = context_
                    };
                    var instance = fxPoolManager.Get(args);
                    instance.TryReleaseAfterLoad();
                }
            }
        }

        /// <summary>
        /// Entries whose MomentId has no Moments row are left out; the rest keep their array order
        /// within each moment name.
        /// </summary>
        private static Dictionary<string, List<FxEntries>> ParseEntriesByMoment(FxEntries[] fxEntries)
        {
            List<FxEntries> list;
            var res = new Dictionary<string, List<FxEntries>>();
            for (int i = 0; i < fxEntries.Length; i++)
            {
                FxEntries entry = fxEntries[i];
                MomentsEntries moments;
                if (FxEngineContentMap.Moments.TryGetValue(entry.MomentId, out moments))
                {
                    if (!res.TryGetValue(moments.Name, out list))
                    {
                        list = new List<FxEntries>();
                        res[moments.Name] = list;
                    }
                    list.Add(entry);
                }
            }
            return res;
        }

    }
}
