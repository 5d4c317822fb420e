/*
 * A cast action row with its id and duration, plus data joined lazily from other tables. PlayerFx
 * and TargetFx collect the FxEntries named by link rows for this action, and AnimationClip takes
 * the first clip found among the player effects. These joins read the static content maps, so they
 * return full results only once CastActionsContentMap and FxEngineContentMap are loaded.
 */
using System.Collections.Generic;
using Animations;
using SolleTo;
using SolleTo.Content;
using FxEngineModule;

namespace CastActionsModule
{
    public class CastActionsEntries : ContentItem
    {
        private List<FxEntries> playerFx_;
        private AnimationClipsEntries animationClip_;
        private List<FxEntries> targetFx_;

        public float Duration { get; set; }

        public int Id { get; set; }

        public override void Deserialize()
        {
            Id = TryGetInt("id");
            intKey = Id;
            Duration = TryGetFloat("duration");
            base.Deserialize();
        }

        public List<FxEntries> PlayerFx
        {
            get
            {
                if (playerFx_ != null) return playerFx_;
                playerFx_ = new List<FxEntries>();
                // The list is created before this null check, so a read made while the maps are
                // missing caches an empty list, and later reads return that list unchanged.
                if (CastActionsContentMap.CastActionPlayerFx == null || FxEngineContentMap.Fx == null) return playerFx_;
                foreach (var castActionFxEntry in CastActionsContentMap.CastActionPlayerFx.Values)
                {
                    // Example: with link rows (cast 5, fx 20) and (cast 6, fx 21), action 5
                    // collects Fx[20] only; a link whose fx id is missing from Fx is skipped.
                    if (castActionFxEntry.CastActionId != Id) continue;
                    FxEntries fxEntry;
                    if (FxEngineContentMap.Fx.TryGetValue(castActionFxEntry.FxId, out fxEntry))
                    {
                        playerFx_.Add(fxEntry);
                    }
                }

                return playerFx_;
            }
        }

        public AnimationClipsEntries AnimationClip
        {
            get
            {
                if (animationClip_ != null) return animationClip_;
                // Null is returned here without caching, so a later read can still find a clip
                // once the maps are loaded.
                if (AnimationsContentMap.AnimationClips == null || FxEngineContentMap.Fx == null) return null;
                foreach (var entry in PlayerFx)
                {
                    // The first PlayerFx entry, in list order, whose AnimationClipId is in
                    // AnimationClips wins, and its clip is cached through the out parameter.
                    if (AnimationsContentMap.AnimationClips.TryGetValue(entry.AnimationClipId, out animationClip_))
                    {
                        return animationClip_;
                    }
                }

                // When no clip matches, a clip named cast is built and cached, so later reads skip
                // the search.
                animationClip_ = new AnimationClipsEntries
                {
                    ClipName = "cast"
                };
                return animationClip_;
            }
            set
            {
                animationClip_ = value;
            }
        }

        public List<FxEntries> TargetFx
        {
            get
            {
                if (targetFx_ != null) return targetFx_;
                targetFx_ = new List<FxEntries>();
                if (CastActionsContentMap.CastActionTargetFx == null || FxEngineContentMap.Fx == null) return targetFx_;
                foreach (var castActionFxEntry in CastActionsContentMap.CastActionTargetFx.Values)
                {
                    if (castActionFxEntry.CastActionId != Id) continue;
                    FxEntries fxEntry;
                    if (FxEngineContentMap.Fx.TryGetValue(castActionFxEntry.FxId, out fxEntry))
                    {
                        targetFx_.Add(fxEntry);
                    }
                }
                
                return targetFx_;
            }
        }
    }
}
