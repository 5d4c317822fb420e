using System;
using Pathfinding.Core;
using UnityEngine;

namespace Pathfinding.Voxels
{
	/// <summary>
	/// A voxel a walker can stand in, at integer coordinates. Equal coordinates make equal nodes with
	/// the same hash code, which keys the path finder's nodes (ten bits an axis).
	/// </summary>
	public class VoxelNode : IWorldNode, IEquatable<VoxelNode>
	{
		public readonly int x;
		public readonly int y;
		public readonly int z;

		public VoxelNode(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// The voxel the point lies in.
		/// </summary>
		public VoxelNode(Vector3 position) : this(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.y), Mathf.FloorToInt(position.z))
		{
		}

		/// <summary>
		/// A voxel has no cost of its own: the algorithm prices each step.
		/// </summary>
		public float Cost
		{
			get { return 0; }
		}

		/// <summary>
		/// The voxel's corner.
		/// </summary>
		public static explicit operator Vector3(VoxelNode node)
		{
			return new Vector3(node.x, node.y, node.z);
		}

		public bool Equals(VoxelNode other)
		{
			return other != null && other.x == x && other.y == y && other.z == z;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as VoxelNode);
		}

		public override int GetHashCode()
		{
			return (x & 1023) | (y & 1023) << 10 | (z & 1023) << 20;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", x, y, z);
		}
	}
}
