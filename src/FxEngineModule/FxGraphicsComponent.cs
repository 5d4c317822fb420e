/*
 * Links one graphics item to the fx service. When the item fires an fx moment, the component
 * resolves the fx entry for the loaded graphics id, drops moments other than the entry's own, and
 * hands the filled event args to FxGraphicsService.HandleMoment. For services that load on demand
 * it first starts the load and replays the stored args once the item is instantiated. The entry
 * and anchor are cached, and both are reset whenever the loaded id changes.
 */
using System;
using SolleTo.Requirements;
using SolleTo.Sounds;
using SolleTo.Utils.Unity;
using GraphicsLoaderModule;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FxEngineModule
{
    public class FxGraphicsComponent : IGraphicsComponent
    {
        private FxEntries fxEntry_;
        private GraphicsItemController item_;
        private FxGraphicsService fxGraphicsService_;
        private GameObject anchor_;
        private FxEventArgs lastArgs_;

        public void Init(GraphicsItemController controller)
        {
            item_       = controller;
            fxGraphicsService_ = item_.Service as FxGraphicsService;
            item_.FxMomentHappend += HandleMoment;
            item_.Model.LoadedIdChanged += HandleLoadedIdChanged;
        }

        /// <summary>
        /// The anchor cache is cleared because it depends on the entry's AnchorId. A Duration of 0
        /// or less, for example -1, is set to 2 on the entry object the service returned, so the
        /// change is seen by everything holding that entry.
        /// </summary>
        private void HandleLoadedIdChanged()
        {
            anchor_         = null;
            fxEntry_        = fxGraphicsService_.GetEntry(item_.Model.LoadedGraphicsId);
            if (fxEntry_ != null && fxEntry_.Duration <= 0)
            {
                fxEntry_.Duration = 2f;
            }
        }

        private void HandleMoment(FxEventArgs args)
        {
            // With int.MinValue as the loaded id, the moment is ignored before any entry lookup.
            if (item_.Model.LoadedGraphicsId == int.MinValue)
            {
                return;
            }
            if (fxEntry_ == null)
            {
                HandleLoadedIdChanged(); // один из способов гарантировать, что выке не приведет к нал эксепшену если к моменту 
            }

            if (fxEntry_ == null || fxEntry_.MomentId != args.moment)
            {
                return;
            }

            if (item_.Model.Service.LoadOnDemand)
            {
                if (item_.Model.Status == LoadingStatus.Instantiated)
                {
                    Play(args);
                }
                else
                {
                    // Only the latest args are kept: if two matching moments arrive before
                    // instantiation, only the second is played.
                    lastArgs_ = args;
                    // The handler unsubscribes itself in HandleInstantiated, so each deferred load
                    // plays once; it is there before a load that completes at once.
                    item_.Model.Instantiated -= HandleInstantiated;
                    item_.Model.Instantiated += HandleInstantiated;
                    item_.Load(item_.Model.LoadedGraphicsId, true);
                }
            }
            else
            {
                Play(args);
            }
        }

        private void HandleInstantiated(GraphicsItemModel obj)
        {
            item_.Model.Instantiated -= HandleInstantiated;
            Play(lastArgs_);
        }

        /// <summary>
        /// Returns without playing unless the item is instantiated; a caller-supplied anchor is
        /// kept, otherwise the cached or newly found one is used.
        /// </summary>
        private void Play(FxEventArgs args)
        {
            if (item_.Model.Status != LoadingStatus.Instantiated)
            {
                return;
            }
            if (fxEntry_ != null)
            {
                args.fxEntry = fxEntry_;
            }
            if (args.anchor == null)
            {
                args.anchor = GetAchor();
            }
            args.graphicsItem = item_;
            fxGraphicsService_.HandleMoment(item_, args);
        }

        private GameObject GetAchor(bool ignoreCache = false)
        {
            if (anchor_ != null && !ignoreCache)
            {
                return anchor_;
            }
            if (fxEntry_ == null)
            {
                return null;
            }
            // The container is the parent of the view instance when the view, its instance and
            // that parent all exist, otherwise the bundle instance.
            GameObject container = item_.View != null && item_.View.Instance != null && item_.View.Instance.transform.parent != null ? item_.View.Instance.transform.parent.gameObject : item_.Model.Bundle.Instance;
            AnchorsEntries entries;
            if (FxEngineContentMap.Anchors.TryGetValue(fxEntry_.AnchorId, out entries))
            {
                anchor_ = container.FindChild(entries.Name, true); // это чиповое решение на тот случай, если ч-д создатся позже
                if (anchor_ == null && container != null && container.name == entries.Name) // если анкор нельзя получить как чилда, можно это сделать если анкор - сам контейнер
                {
                    anchor_ = container;
                }
            }
            // Without a matching anchor entry or child, the container itself becomes the cached
            // anchor.
            if (anchor_ == null)
            {
                anchor_ = container;
            }
            return anchor_;
        }

    }
}
