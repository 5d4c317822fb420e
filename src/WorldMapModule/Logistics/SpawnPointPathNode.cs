/*
 * A spawn point in the route graph with its list of linked neighbours and their distances. Cost is
 * left writable so the search can store a value on it.
 */
using System.Collections.Generic;
using Pathfinding.Core;

namespace WorldMapModule.Logistics
{
	public class SpawnPointPathNode : IWorldNode
	{
		public SpawnPointPathNode(int id)
		{
			Id = id;
			Neighbours = new List<SpawnPointNodeData>();
		}

		public List<SpawnPointNodeData> Neighbours { get; private set; }

		public int Id { get; private set; }
		
		public float Cost { get; set; }

		/// <summary>
		/// Duplicate links are not merged; each call adds another entry.
		/// </summary>
		public void AddNeighbour(int neighbourId, int distanceToNeighbour)
		{
			Neighbours.Add(new SpawnPointNodeData
			{
				id = neighbourId,
				distance = distanceToNeighbour
			});
		}
		
		/// <summary>
		/// Linear scan; the first matching entry wins, and an id with no link gives the world map's
		/// default link distance.
		/// </summary>
		public int GetNeighbourDistanceById(int neighbourId)
		{
			for (int i = 0; i < Neighbours.Count; i++)
			{
				if (Neighbours[i].id == neighbourId)
				{
					return Neighbours[i].distance;
				}
			}

			return WorldMapContentMap.WorldMapSettings.spawnPointsLinkDefaultDistance;
		}
	}
}
