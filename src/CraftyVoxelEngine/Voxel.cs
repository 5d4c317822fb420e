using System;
using System.Runtime.InteropServices;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// One voxel: its id (0 is air) and its rotation (0 to 23).
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Voxel
    {
        public ushort Value;
        public byte Rotation;
    }
}
