/*
 * Registers the voxel engine's shared objects in two groups. The permanent group goes to layer 2
 * by default, and the per-session group, including the broadcaster, goes to layer 3. The
 * broadcaster's Init fetches objects from both groups.
 */
using SolleTo.Infrastructure;

using CraftyVoxelEngine.FX;

using UnityEngine;

namespace CraftyVoxelEngine {
    public class VoxelEngineModule {
        public static void InitModulePermanent(int layer = 2) {
            Shared.Add<VoxelEngineModel>(layer);
            Shared.Add<VoxelEngineInitializer>(layer);
            Shared.Add<VoxelEngine>(layer);
            Shared.Add<VoxelLoader>(layer);
            Shared.Add<VoxelRaycastManager>(layer);
            Shared.Add<VoxelInteractionPermanent>(layer);

            BatchQueuesModel queuesModel;
            // The content-loading queue is added only when a BatchQueuesModel is already
            // registered, and is skipped otherwise.
            if (Shared.TryGet(out queuesModel)) {
                queuesModel.AddQueue("loadVoxelContent", true).Add(new LoadVoxelsContentTask());
            }

        }

        public static void InitModuleCurrent(int layer = 3) {
            Shared.Add<VoxelEngineBroadcaster>(layer);

            Shared.Add<NativeVoxelRenderer>(layer);

            Shared.Add<VoxelCursorController>(layer);
            Shared.Add<VoxelCameraManager>(layer);

            Shared.Add<VoxelInteractionModel>(layer);
            Shared.Add<VoxelInteraction>(layer);
            Shared.Add<VoxelInteractionEffects>(layer);
            Shared.Add<VoxelControllerManager>(layer);
            Shared.Add<LogicVoxelManager>(layer);
            Shared.Add<VoxelViewManager>(layer);
            Shared.Add<VoxelFxManager>(layer);
            Shared.Add<VoxelMassBuilder>(layer);
        }
    }
}
