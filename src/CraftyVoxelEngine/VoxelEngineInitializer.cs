/*
 * Chooses at construction whether voxels render through OpenGL and how many worker threads the
 * voxel library may use, then writes the rendering choice into VoxelEngineModel during Init.
 */
using UnityEngine;

namespace CraftyVoxelEngine {
    public class VoxelEngineInitializer : SharedObject {
        private bool enableOpenGl_;
        private int threadsLimit_;

        public VoxelEngineInitializer() {
            if (CompileConstants.EDITOR || CompileConstants.STANDALONE || CompileConstants.IOS) {
                enableOpenGl_ = true;
                Log.Info("Voxel engine OpenGL enabled by Unity Editor");
            }
            else {
                enableOpenGl_ = OpenGlValidator.CheciIfDeviceSupported(SystemInfo.graphicsDeviceType);
                Log.Info("Voxel engine OpenGL {0} by {1}",
                    (!enableOpenGl_ ? "disabled" : "enabled"),
                     SystemInfo.graphicsDeviceType);
            }

            // The two developer overrides are applied in order, so forcing OpenGL wins when both
            // are set.
            if (DeveloperSettings.forceUnityMeshRender) {
                enableOpenGl_ = false;
            }
            if (DeveloperSettings.forceOpenGLMeshRender) {
                enableOpenGl_ = true;
            }

            int limit;
            if (CompileConstants.EDITOR) {
                limit = 16;
            }
            else if (CompileConstants.ANDROID) {
                limit = 1;
            }
            else {
                limit = (!enableOpenGl_ ? 2 : 4);
            }

            // One core is left free and the result is clamped to between 1 and the platform limit.
            // For example, 8 cores on standalone with OpenGL gives 7, clamped to 4, while a single
            // core gives 0, raised to 1.
            threadsLimit_ = Mathf.Clamp(SystemInfo.processorCount - 1, 1, limit);
            LibrarySettings.ThreadsLimit = threadsLimit_;
        }

        public override void Init() {
            VoxelEngineModel model;
            GetSharedObject(out model);
            // The developer setting for Unity meshes can still turn off native rendering even when
            // OpenGL is on.
            model.EnableNativeRendering = enableOpenGl_ && !DeveloperSettings.useVoxelUnityMesh;
        }
    }
}
