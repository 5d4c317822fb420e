namespace CraftyVoxelEngine
{
    /// <summary>
    /// Reads the meshes of a rendered voxel and turns them into engine meshes; FreeMeshs lets go of
    /// them once they were copied.
    /// </summary>
    public class MeshHolder
    {
        private Mesh[] meshes_;

        public MeshHolder(Mesh[] meshes)
        {
            meshes_ = meshes;
        }

        /// <summary>
        /// Null when the index is past the meshes held.
        /// </summary>
        public Mesh GetMesh(int index)
        {
            return meshes_ != null && index < meshes_.Length ? meshes_[index] : null;
        }

        /// <summary>
        /// A Unity mesh for drawing; the stand-in engine has no geometry to copy into it.
        /// </summary>
        public UnityEngine.Mesh MakeMesh(Mesh mesh)
        {
            return mesh == null ? null : new UnityEngine.Mesh();
        }

        public void FreeMeshs()
        {
            meshes_ = null;
        }
    }
}
