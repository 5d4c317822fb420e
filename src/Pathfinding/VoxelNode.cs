/*
 * Delegate type for a custom yes-or-no check on a path node that wraps a VoxelNode.
 */
using Pathfinding.Core;
using UnityEngine;

namespace Pathfinding
{
    namespace Voxels
    {
        public delegate bool VoxelNodeCustomCheckerDelegate(PathNode<VoxelNode> pathNode);
    }
}
