namespace CraftyVoxelEngine
{
    /// <summary>
    /// The mesh the target cursor draws for one voxel model; null until it is rendered.
    /// </summary>
    public class CursorMesh
    {
        public UnityEngine.Mesh mesh;
    }
}
