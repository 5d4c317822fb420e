/*
 * Lets a developer test voxel ground pathfinding in play mode with three keys. F1 and F2 place a
 * blue start sphere and a red end sphere at the player's current position. F3, once both exist,
 * builds a neighbour provider, a closest-goal algorithm and a path finder from the constants below
 * and starts a search between the spheres. Apply receives the result and draws it as a yellow
 * line, or empties that line when no usable path came back. Init must run first, since Update
 * reads what it fetches.
 */
using SolleTo.Infrastructure;
using Pathfinding.Core;
using PlayerModule.MyPlayer;
using System.Linq;
using UnityEngine;

namespace Pathfinding.Voxels
{
    public class PathfindingVoxelsDebugController : SharedObject
    {
        const int START_PATH_CALCULATION_KEYCODE = (int)KeyCode.F1;
        const int END_PATH_CALCULATION_KEYCODE = (int)KeyCode.F2;
        const int CALTULATE_PATH_KEYCODE = (int)KeyCode.F3;

        /// <summary>
        /// Tuning handed to the provider, goal algorithm and path finder in CalculatePath; every
        /// debug search uses these values.
        /// </summary>
        const int VOXEL_PASSABLE_HEIGHT = 1;
        const int VOXEL_PASSABLE_WIDTH = 3;
        const int VOXEL_JUMP_HEIGHT = 1;
        const int VOXEL_DROP_HEIGHT = 2;
        const float VOXEL_GOAL_RADIUS = 50f;
        const float VOXEL_MAX_PATH_LENGTH = 200f;
        const float VOXEL_JUMP_COST = 1f;
        const float VOXEL_DIAGONAL_COST = 1f;
        const int VOXEL_GROUND_HEIGHT = 1;
        const int MAX_SEARCH_NODES = 500;
        const float PATH_NODE_RADIUS = 0.05f;

        public override void Init()
        {
            // Both shared objects are resolved before subscribing, because Update dereferences the
            // player model on the first key press.
            this.GetSharedObject<UnityEvent>(out unityEvent_);
            this.GetSharedObject<MyPlayerModel>(out myPlayerModel);

            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            // Only the key polling stops here; marker spheres and the path line stay in the scene.
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
        }

        void Update()
        {
            if (Input.GetKeyDown((KeyCode)START_PATH_CALCULATION_KEYCODE))
            {
                // Each marker is created on its first key press and only moved after that; its
                // collider is disabled so the marker itself has no collision.
                if (startPoint == null)
                {
                    startPoint = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                    startPoint.name = "DebugStartPath";
                    startPoint.GetComponent<Renderer>().material.color = Color.blue;
                    startPoint.GetComponent<Collider>().enabled = false;
                }
                
                startPoint.transform.position = myPlayerModel.model.Position;
            }

            if (Input.GetKeyDown((KeyCode)END_PATH_CALCULATION_KEYCODE))
            {
                if (endPoint == null)
                {
                    endPoint = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                    endPoint.name = "DebugEndPath";
                    endPoint.GetComponent<Renderer>().material.color = Color.red;
                    endPoint.GetComponent<Collider>().enabled = false;
                }

                endPoint.transform.position = myPlayerModel.model.Position;
            }

            if (Input.GetKeyDown((KeyCode)CALTULATE_PATH_KEYCODE))
            {
                // F3 does nothing until both markers have been placed at least once.
                if (startPoint != null && endPoint != null)
                {
                    CalculatePath(startPoint.transform.position, endPoint.transform.position);
                }
            }
        }

        void CalculatePath(Vector3 start, Vector3 end)
        {
            var from = new VoxelNode(start);
            var to = new VoxelNode(end);

            var provider = new VoxelGroundSurroundProvider()
            {
                PassableHeight = VOXEL_PASSABLE_HEIGHT,
                PassableWidth = VOXEL_PASSABLE_WIDTH,
                EnableDiagonals = false,
                JumpHeight = VOXEL_JUMP_HEIGHT,
                DropHeight = VOXEL_DROP_HEIGHT
            };

            var goal = new ClosestGoalAlgorithm(from, to)
            {
                Radius = VOXEL_GOAL_RADIUS,
                MaxPathLength = VOXEL_MAX_PATH_LENGTH,
                JumpCost = VOXEL_JUMP_COST,
                DiagonalCost = VOXEL_DIAGONAL_COST,
                GroundHeight = VOXEL_GROUND_HEIGHT
            };

            // A fresh provider, goal and finder are built on every F3 press, so no search state
            // carries over between runs.
            var pathFinder = new PathFinder<VoxelNode>(provider);
            pathFinder.MaxSearchNodes = MAX_SEARCH_NODES;
            pathFinder.smoothPath = false;

            // Apply is the callback handed over with the args; it reads resultPath to draw the
            // outcome.
            var pathArgs = PathArgs<VoxelNode>.Get(from, goal, Apply);
            pathArgs.heavy = false;

            pathFinder.CalculateAndConstructPath(pathArgs);
        }

        void Apply(PathArgs<VoxelNode> args)
        {
            // A line needs at least two points; a null or single-node result clears the existing
            // line to zero positions so an old path is not left visible.
            if (args.resultPath != null && args.resultPath.Nodes.Count > 1)
            {
                if (pathRenderer == null)
                {
                    pathRenderer = new GameObject("DebugPath").AddComponent<LineRenderer>();
                    pathRenderer.material = new Material(Shader.Find("Particles/Additive"));
                    pathRenderer.startWidth = pathRenderer.endWidth = PATH_NODE_RADIUS;
                    pathRenderer.startColor = pathRenderer.endColor = Color.yellow;
                }

                pathRenderer.positionCount = args.resultPath.Nodes.Count;
                // A node that converts to (3, 0, 5) is drawn at (3.5, 0.1, 5.5): half a unit in on
                // x and z and slightly raised.
                pathRenderer.SetPositions(args.resultPath.Nodes.Select(node => (Vector3)node + voxelOffset).ToArray());
            }
            else if (pathRenderer != null)
            {
                pathRenderer.positionCount = 0;
            }
        }

        UnityEvent unityEvent_;
        MyPlayerModel myPlayerModel;

        GameObject startPoint;
        GameObject endPoint;

        LineRenderer pathRenderer;

        static readonly Vector3 voxelOffset = new Vector3(0.5f, 0.1f, 0.5f);
    }
}
