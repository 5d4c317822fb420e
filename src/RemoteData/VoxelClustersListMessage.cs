using System.Collections.Generic;

namespace RemoteData
{
	/// <summary>
	/// A map's voxel clusters, and the same clusters by the item they drop.
	/// </summary>
	public class VoxelClustersListMessage
	{
		public List<VoxelClusterMessage> clusters = new List<VoxelClusterMessage>();
		public Dictionary<int, List<VoxelClusterMessage>> artikulClusters = new Dictionary<int, List<VoxelClusterMessage>>();
	}
}
