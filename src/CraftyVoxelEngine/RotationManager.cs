/*
 * Lookup tables that remap one of 24 voxel rotation indices to its mirrored index along X, Y or Z,
 * plus plain data structs for voxels, voxel definitions and circle or sphere hit results. The
 * structs use sequential layout packed to one byte with explicit marshaling types, so their byte
 * layout is fixed. The offsets in their trailing comments follow from that packing.
 */
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class RotationManager
    {
        /// <summary>
        /// Each mirror is a direct array lookup, so rotor must be 0 to 23 or the index throws; for
        /// example MirrorByX(4) returns ByX[4] = 12.
        /// </summary>
        public static byte MirrorByX(byte rotor) => ByX[rotor];
        public static byte MirrorByY(byte rotor) => ByY[rotor];
        public static byte MirrorByZ(byte rotor) => ByZ[rotor];

        /// <summary>
        /// Every table undoes itself: mirroring twice along the same axis returns the starting
        /// index, e.g. ByX[4] = 12 and ByX[12] = 4, ByY[0] = 20 and ByY[20] = 0.
        /// </summary>
        public static readonly byte[] ByX = {2,1,0,3,12,15,14,13,8,11,10,9,4,7,6,5,16,19,18,17,22,21,20,23};
        public static readonly byte[] ByY = {20, 23, 22, 21, 6, 5, 4, 7, 10, 9, 8, 11, 14, 13, 12, 15, 18, 17, 16, 19, 0, 3, 2, 1};
        public static readonly byte[] ByZ = {0,3,2,1,4,7,6,5,16,19,18,17,12,15,14,13,8,11,10,9,20,23,22,21};
    }


    /// <summary>
    /// Two ushorts packed with no padding make this struct 4 bytes.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct ShortVoxel
    {
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]   //0
        public ushort value; 
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I2)]  //2
        public ushort rotation;

        /// <summary>
        /// The empty voxel has both value and rotation set to zero.
        /// </summary>
        public static ShortVoxel empty = new ShortVoxel() {value = 0, rotation = 0};
    }


    /// <summary>
    /// Five ints, a 4-byte Color32 and two more ints, packed, give 28 bytes, with VoxelGroup at
    /// offset 24.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]  //struct == [Sequential]
    public struct BaseVoxelData
    {
 
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]    //0
        public int Flags;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]    //4
        public int Logic;
        
        
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]    //8
        public int Options;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] //12
        public Color32 LightColor;
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]        //16
        public int ModelID;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int VoxelID;        //20

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        public int VoxelGroup;     //24


        public override string ToString() => $"VoxelData\n\tFlags: {Flags}\n\tLogic: {Logic}\n\tOptions: {Options}\n\tLightColor: {LightColor}\n\tModelID: {ModelID}\n\tLightColor: {LightColor}" +
                $"\n\tModelID: {ModelID}\n\tVoxelID: {VoxelID}\n\tVoxelGroup: {VoxelGroup}\n";
    }

    /// <summary>
    /// Packing to one byte puts the 1-byte bool right after the 12-byte Vector3 at offset 12, so
    /// distance sits at offset 13 and the struct is 17 bytes.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]  //struct == [Sequential]
    public struct CircleHit
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public Vector3 Point;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] //12
        public bool success;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)]
        public float distance;

        /// <summary>
        /// Point starts at zero and distance at 1e7; only the success flag comes from the caller.
        /// </summary>
        public CircleHit(bool suc)
        {
            Point = Vector3.zero;
            success = suc;
            distance = 1e7f;
        }
    }

    /// <summary>
    /// Same field order, packing and 17-byte layout as CircleHit.
    /// </summary>
    [System.Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]  //struct == [Sequential]
    public struct SphereHit
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public Vector3 Point;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] //12
        public bool success;
        
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R4)]
        public float distance;

        public SphereHit(bool suc)
        {
            Point = Vector3.zero;
            success = suc;
            distance = 1e7f;
        }
    }

}
