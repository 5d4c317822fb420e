using System;
using UnityEngine;

namespace TargetDesignation3D
{
    /// <summary>
    /// The target cursor: an outline of the voxel at the cursor's key, drawn by the voxel effects
    /// camera (layer 19) with the voxel's mesh and rotation.
    /// </summary>
    public class VoxelTargetCursorController : IDisposable
    {
        private const int EffectsLayer = 19;

        private readonly VoxelTargetCursorManager manager_;
        private readonly GameObject cursor_;

        public VoxelTargetCursorController(VoxelTargetCursorManager manager)
        {
            manager_ = manager;
            cursor_ = new GameObject("VoxelTargetCursor", typeof(MeshFilter), typeof(MeshRenderer));
            cursor_.layer = EffectsLayer;
            cursor_.SetActive(false);
        }

        /// <summary>
        /// The mesh drawn, null while the voxel's is not yet rendered or where there is no voxel.
        /// </summary>
        public UnityEngine.Mesh Mesh { get; private set; }

        public byte Rotation { get; private set; }

        /// <summary>
        /// Moves the cursor onto the voxel at the position and shows it.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            var key = new VoxelKey(position);
            cursor_.transform.position = key.ToVector();
            cursor_.SetActive(true);
            manager_.GetMeshForVoxel(key, HandleMesh);
        }

        public void Hide()
        {
            cursor_.SetActive(false);
        }

        private void HandleMesh(UnityEngine.Mesh mesh, byte rotation)
        {
            Mesh = mesh;
            Rotation = rotation;
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(cursor_);
        }
    }
}
