/*
 * Connects the voxel engine to the renderer, the raycast and interaction objects, and a debug
 * button, all fetched as shared objects in Init, and undoes that wiring in Dispose and
 * ResetEngine. Init must set inited_ before it assigns EnableNativeRendering, because the setter
 * only reaches the renderer once the object is initialised. A chunk-changed handler is attached
 * once so that anyChunkRendered flips to true on the first chunk change. The debug button turns on
 * or off a per-update reset that points the engine in a random direction.
 */
using System;

using SolleTo.Infrastructure;
using SolleTo.Infrastructure.FileSystem;
using SolleTo.Utils;

using UnityEngine;

namespace CraftyVoxelEngine {
    public class VoxelEngineBroadcaster : SharedObject {
        private VoxelEngine engine_;
        private VoxelEngineModel model_;
        private VoxelInteractionModel interactionModel_;

        private NativeVoxelRenderer nativeRenderer_;
        private VoxelRaycastManager raycastManager_;
        private VoxelInteractionPermanent interactionPermanent_;
        private VoxelInteraction interaction_;

        /// <summary>
        /// Starts true. Init replaces it with the value held in VoxelEngineModel.
        /// </summary>
        private bool enableNativeRendering_ = true;
        private bool inited_;

        private DebugButton debugButton_;
        private DebugButtonsManager debugButtonsManager_;
        private UnityEvent unityEvent_;

        public FileHolder currentMapFile;

        public bool EnableNativeRendering {
            get { return enableNativeRendering_; }
            set {
                enableNativeRendering_ = value;
                // Before Init, nativeRenderer_ has not been fetched yet, so only the field is
                // stored.
                if (inited_) { ApplyNativeRenderingFlag(value); }
            }
        }

        private void ApplyNativeRenderingFlag(bool value) {
            nativeRenderer_.Enabled = value;
        }

        public override void Init() {
            GetSharedObject(out engine_);
            GetSharedObject(out model_);
            GetSharedObject(out nativeRenderer_);
            GetSharedObject(out interactionPermanent_);

            GetSharedObject(out interactionModel_);
            GetSharedObject(out interaction_);
            GetSharedObject(out raycastManager_);

            // The raycast manager is null-checked on both setup and teardown. The other fetched
            // objects are used without a check.
            if (raycastManager_ != null) {
                raycastManager_.SetModel(interactionModel_);
            }
            interactionPermanent_.SetInteraction(interaction_);

            engine_.anyChunkRendered = false;
            engine_.voxelEvents.ChunkChanged += ChunkChanged;

            // The model's flag, applied at the end of Init, replaces this value right away.
            nativeRenderer_.Enabled = engine_.core.IsNativeRenderingEnabled();
            engine_.manager.lockRaycast = false;

            // This must come before the property assignment below. Without it the setter would
            // skip ApplyNativeRenderingFlag, and the renderer would keep the value from the core.
            inited_ = true;

            EnableNativeRendering = model_.EnableNativeRendering;


            GetSharedObject(out debugButtonsManager_);
            debugButton_ = debugButtonsManager_.Add("Reset Voxel View", KeyCode.Y, ToggleResetVoxelView);
        }

        /// <summary>
        /// unityEvent_ also works as the toggle state, where null means off. Turning it on blocks
        /// direction changes and subscribes ResetVoxelView to the context's UnityEvent. Turning it
        /// off unsubscribes it and clears the field.
        /// </summary>
        private void ToggleResetVoxelView() {
            if (unityEvent_ == null)
            {
                var voxelEngine = Shared.Get<VoxelEngine>();
                voxelEngine.allowChangeDirection = false;

                unityEvent_ = Shared.Get<UnityEvent>(Context);
                unityEvent_.Subscribe(ResetVoxelView);
                debugButton_.Title = "ResetOnUpdate";
            }
            else
            {
                unityEvent_.Unsubscribe(ResetVoxelView);
                unityEvent_ = null;
                debugButton_.Title = "NeverReset";
            }
        }

        private void ResetVoxelView() {
            var voxelEngine = Shared.Get<VoxelEngine>();

            // Random.value lies in 0 to 1 inclusive, so the angle lies in 0 to 360. For example,
            // 0.25 gives 90.
            var angle = UnityEngine.Random.value * 360;

            // The allowChangeDirection gate is opened only around this SetDirection call and then
            // closed again.
            voxelEngine.allowChangeDirection = true;
            voxelEngine.SetDirection(angle);
            voxelEngine.allowChangeDirection = false;

            voxelEngine.Update();
        }

        public override void Dispose() {
            // This is cleared first, so any later EnableNativeRendering assignment only stores the
            // value.
            inited_ = false;

            // This is still null if Init never reached the point where it adds the button.
            if (debugButton_ != null)
            {
                debugButtonsManager_.Remove(debugButton_);
            }

            if (raycastManager_ != null) {
                raycastManager_.SetModel(null);
            }
            interactionPermanent_.SetInteraction(null);

            ResetEngine();
        }

        /// <summary>
        /// Reverses Init's engine state: it locks raycasts, marks the engine as not spawned and not
        /// rendered, detaches the chunk handler and resets all voxel actions. The native renderer
        /// is cleared only when the core reports native rendering.
        /// </summary>
        public void ResetEngine() {
            engine_.manager.lockRaycast = true;
            engine_.spawned = false;
            engine_.anyChunkRendered = false;
            engine_.voxelEvents.ChunkChanged -= ChunkChanged;
            engine_.voxelActions.ResetAll();
            if (engine_.core.IsNativeRenderingEnabled()) {
                nativeRenderer_.Clear();
            }
            engine_.core.ShowRendererStatus();
            engine_.core.ResetRenderer();
        }

        /// <summary>
        /// A one-shot handler: the first chunk change sets the flag and detaches the handler, so
        /// later messages do not reach it.
        /// </summary>
        private void ChunkChanged(MessageChunkChanged message) {
            engine_.anyChunkRendered = true;
            engine_.voxelEvents.ChunkChanged -= ChunkChanged;
        }
    }
}
