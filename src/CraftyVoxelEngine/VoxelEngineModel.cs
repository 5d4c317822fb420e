/*
 * Holds shared voxel materials and the native-rendering flag, which the initializer writes and the
 * broadcaster reads. Its Init and Dispose do nothing.
 */
using UnityEngine;

namespace CraftyVoxelEngine {
    public class VoxelEngineModel : SharedObject {
        public Material solidMaterial;
        public Material transMaterial;
        public Material cracksMaterial;
        public Material particleMaterial;

        public bool EnableNativeRendering = true;

        public override void Init() {
        }

        public override void Dispose() {
        }
    }
}
