/*
 * Scores FinderObject nodes for a generic pathfinder and collects the goal objects it reaches.
 * Init must run first to reset results and fetch shared services. CalculateDistance supplies edge
 * costs, and ProcessNode copies each node's accumulated Distance into Cost, keeping visible goal
 * nodes and the cheapest one.
 */
using System.Collections.Generic;
using System.Linq;
using ChestModule;
using PlayerModule.MyPlayer;
using Pathfinding.Core;
using UnityEngine;
using WorldMapModule;

namespace ObjectsFinderModule
{
	public class ObjectFinderAlgorithm : IAlgorithm<FinderObject>
	{
		private bool allPaths_;
		private ObjectsProviderManager objectsProviderManager_;
		private LocationModel locationModel_;
		private float playerMoveSpeed_;

		/// <summary>
		/// Filled only when Init is called with allPaths true; otherwise it stays empty after Init
		/// clears it.
		/// </summary>
		private List<PathNode<FinderObject>> allPathNodes_ = new List<PathNode<FinderObject>>();
		public List<PathNode<FinderObject>> AllPathNodes => allPathNodes_;

		/// <summary>
		/// Holds goal nodes whose MapId matches the current location's map.
		/// </summary>
		private List<PathNode<FinderObject>> locationPathNodes_ = new List<PathNode<FinderObject>>();
		public List<PathNode<FinderObject>> LocationPathNodes => locationPathNodes_;

		public PathNode<FinderObject> BestNode { get; private set; }

		public void Init(bool allPaths = false)
		{
			BestNode = null;
			if (allPathNodes_ != null) 
				allPathNodes_.Clear();
			allPaths_ = allPaths;
			if (allPaths_)
				allPathNodes_ = new List<PathNode<FinderObject>>();
			locationPathNodes_.Clear();

			Shared.Get(out MyPlayerModel player);

			if (!Shared.TryGet(out objectsProviderManager_))
				return;
			if (!Shared.TryGet(out locationModel_))
				return;
			// Reached only when both services were found; otherwise the move speed keeps its
			// previous value.
			playerMoveSpeed_ = player.input.moveSpeed;
		}

		public bool IsDone(PathNode<FinderObject> pathNode)
		{
			// Returning false for every node means no node ends the search early.
			return false;
		}

		public bool IsValid(PathNode<FinderObject> pathNode)
		{
			return true;
		}

		public void ProcessNode(PathNode<FinderObject> pathNode)
		{
			pathNode.Cost = pathNode.Distance;
			if (!pathNode.WorldNode.CanGoalObject ||
				pathNode.WorldNode.Hidden)
				return;

			if (allPaths_)
				allPathNodes_.Add(pathNode);

			if (locationModel_.MapId == pathNode.WorldNode.MapId)
				locationPathNodes_.Add(pathNode);

			// A strict comparison keeps the first node found when costs tie.
			if (BestNode == null || pathNode.Cost < BestNode.Cost)
				BestNode = pathNode;
		}

		public float CalculateDistance(FinderObject from, FinderObject to)
		{
			// Init returned early without the manager, so every edge costs zero.
			if (objectsProviderManager_ == null)
				return 0;
			var distance = 0f;
			var walkCoeff = 0f;
			if (from.ObjectType == ObjectType.Enemy &&
				to.ObjectType == ObjectType.Enemy)
			{
				distance = WorldMapUtils.GetTravelDuration(from.Position, to.Position, false);
				walkCoeff = objectsProviderManager_.CostData.worldMapMove;
			}
			else
			if (from.ObjectType == ObjectType.Location &&
				locationModel_.MapId != to.MapId)
			{
				var dist = Vector3.Distance(from.Position, to.Position);
				// A zero or negative speed gives zero travel rather than dividing by zero.
				distance = (playerMoveSpeed_ > 0) ? dist / playerMoveSpeed_ * 1f : 0;
				walkCoeff = objectsProviderManager_.CostData.locationMove;
			}
			return distance * walkCoeff + to.Cost;
		}

		public float CalculateHeuristic(FinderObject from)
		{
			return 0;
		}
	}
}
