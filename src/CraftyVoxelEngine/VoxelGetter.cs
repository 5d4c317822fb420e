/*
 * Result of a voxel lookup, packed to one-byte alignment for marshalling: a one-byte success flag
 * followed by the Voxel.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace CraftyVoxelEngine
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	struct VoxelGetter
	{
		[MarshalAs(UnmanagedType.I1)]
		public bool success;
		[MarshalAs(UnmanagedType.Struct)]
		public Voxel voxel;
	}

}
