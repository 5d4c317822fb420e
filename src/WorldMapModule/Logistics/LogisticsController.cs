/*
 * Finds routes between spawn points on the world map and returns them as per-step distances. Init
 * obtains the shared node graph and wraps it in a surround provider. MakePath resolves both
 * endpoint ids to nodes, then runs a synchronous search with a fresh PathFinder and
 * SpawnPointPathAlgorithm. CreatePathMakeResult turns the found node chain into SpawnPointNodeData
 * entries. Init must run before MakePath, and the node manager must already have loaded its data.
 */
using Pathfinding.Core;

namespace WorldMapModule.Logistics
{
	public class LogisticsController : SharedObject
	{
		private SpawnPointPathNodesManager pathNodesManager_;
		private SpawnPointPathSurroundProvider pathSurroundProvider_;
	
		public override void Init()
		{
			// The surround provider built next needs this manager, so it has to be fetched first.
			GetSharedObject(out pathNodesManager_);
		
			pathSurroundProvider_ = new SpawnPointPathSurroundProvider(pathNodesManager_);
		}
	
		/// <summary>
		/// An unknown start or goal id returns pathFound false without running a search.
		/// </summary>
		public PathMakeResult MakePath(int startPointId, int goalPointId)
		{
			pathNodesManager_.TryGetNode(startPointId, out var startNode);

			if (startNode == null)
			{
				return new PathMakeResult { pathFound = false };
			}
			
			pathNodesManager_.TryGetNode(goalPointId, out var goalNode);
			
			if (goalNode == null)
			{
				return new PathMakeResult { pathFound = false };
			}

			// A new finder and algorithm are built for each call, so no search state carries over
			// between requests.
			var pathFinder = new PathFinder<SpawnPointPathNode>(pathSurroundProvider_);
			var algorithm = new SpawnPointPathAlgorithm(startNode, goalNode);
			var pathArgs = PathArgs<SpawnPointPathNode>.Get(startNode, algorithm);

			var result = pathFinder.CalculateAndConstructPathSync(pathArgs);
			
			var pathMakeResult = CreatePathMakeResult(result);
			
			return pathMakeResult;
		}

		/// <summary>
		/// Each entry's distance is the length of the edge from the previous node, and the first
		/// entry's is 0; for a route A→B (10) →C (5) the distances are 0, 10, 5.
		/// </summary>
		private PathMakeResult CreatePathMakeResult(PathArgs<SpawnPointPathNode> args)
		{
			if (args.resultPath == null)
			{
				return new PathMakeResult { pathFound = false };
			}
			
			var path = new SpawnPointNodeData[args.resultPath.Nodes.Count];
			SpawnPointPathNode prevNode = null;

			for (int i = 0; i < args.resultPath.Nodes.Count; i++)
			{
				path[i].id = args.resultPath.Nodes[i].Id;
				path[i].distance = (int) args.resultPath.Nodes[i].Cost;

				if (prevNode != null)
				{
					// Looked up on the previous node's neighbour list; an unlinked pair gives the
					// configured default link distance.
					path[i].distance = prevNode.GetNeighbourDistanceById(args.resultPath.Nodes[i].Id);
				}
				else
				{
					path[i].distance = 0;
				}
				
				prevNode = args.resultPath.Nodes[i];
			}

			// pathLength is taken from the path's own Length, not summed from the entries.
			return new PathMakeResult { pathFound = true, path = path, pathLength = (int) args.resultPath.Length };
		}

		/// <summary>
		/// Result of MakePath; path and pathLength are set only when pathFound is true.
		/// </summary>
		public class PathMakeResult
		{
			public bool pathFound;
			public SpawnPointNodeData[] path;
			public int pathLength;
		}
	}
}
