using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// A mesh as the engine builds it: vertices and the triangles that index them.
    /// </summary>
    public class Mesh
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }
}
