namespace RemoteData
{
	/// <summary>
	/// One cluster of touching voxels of a kind that drops an item: how many voxels, how many of the
	/// item they give, how densely they fill their bounds, and, when tracked, the voxels still there,
	/// whether it is dug out and how long it takes to come back.
	/// </summary>
	public class VoxelClusterMessage
	{
		public int id;
		public int voxelsCount;
		public int trackedVoxelsCount;
		public int artikulCount;
		public double density;
		public VectorMessage center;
		public VectorMessage minBounds;
		public VectorMessage maxBounds;

		public bool IsTracked { get; set; }
		public bool IsDevastated { get; set; }
		public float TimeToRespawn { get; set; }
	}
}
