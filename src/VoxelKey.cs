using System;
using UnityEngine;

/// <summary>
/// The integer position of a voxel in the world, or of a chunk in the chunk grid. A value type:
/// copies are independent, and equal keys find the same dictionary entry.
/// </summary>
[Serializable]
public struct VoxelKey : IEquatable<VoxelKey>, IIntVector3
{
    public int x;
    public int y;
    public int z;

    public VoxelKey(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// The voxel the point lies in: each coordinate is floored, so (1.5, -0.5, 2) gives (1, -1, 2).
    /// </summary>
    public VoxelKey(Vector3 position)
    {
        x = Mathf.FloorToInt(position.x);
        y = Mathf.FloorToInt(position.y);
        z = Mathf.FloorToInt(position.z);
    }

    public int X { get { return x; } set { x = value; } }

    public int Y { get { return y; } set { y = value; } }

    public int Z { get { return z; } set { z = value; } }

    public void Set(Vector3 position)
    {
        this = new VoxelKey(position);
    }

    public Vector3 ToVector()
    {
        return new Vector3(x, y, z);
    }

    /// <summary>
    /// The chunk a voxel key falls in for chunks of the given size; floored, so -1 / 16 gives -1.
    /// </summary>
    public static VoxelKey operator /(VoxelKey key, float size)
    {
        return new VoxelKey(Mathf.FloorToInt(key.x / size), Mathf.FloorToInt(key.y / size), Mathf.FloorToInt(key.z / size));
    }

    /// <summary>
    /// The key inside its chunk: each coordinate in 0 to size - 1, negative keys included.
    /// </summary>
    public static VoxelKey operator %(VoxelKey key, int size)
    {
        return new VoxelKey((key.x % size + size) % size, (key.y % size + size) % size, (key.z % size + size) % size);
    }

    public static bool operator ==(VoxelKey a, VoxelKey b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(VoxelKey a, VoxelKey b)
    {
        return !a.Equals(b);
    }

    public bool Equals(VoxelKey other)
    {
        return x == other.x && y == other.y && z == other.z;
    }

    public override bool Equals(object obj)
    {
        return obj is VoxelKey && Equals((VoxelKey) obj);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(x, y, z);
    }

    public override string ToString()
    {
        return string.Format("({0}, {1}, {2})", x, y, z);
    }
}
