using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;

namespace CraftyVoxelEngine
{
    /// <summary>
    /// The voxel engine: the world (manager), its queries (core), what can be done to it
    /// (voxelActions) and what it reports (voxelEvents). The engine keeps the player's position and
    /// direction; each update puts in view the chunks within the view range of that position.
    /// </summary>
    public class VoxelEngine : SharedObject
    {
        public readonly VoxelEngineSettings settings;
        public readonly VoxelChunkManager manager;
        public readonly VoxelCore core;
        public readonly VoxelActions voxelActions;
        public readonly VoxelEvents voxelEvents;

        /// <summary>
        /// True once the player was placed in the loaded world.
        /// </summary>
        public bool spawned;
        public bool anyChunkRendered;
        /// <summary>
        /// While false, SetDirection leaves the direction as it is.
        /// </summary>
        public bool allowChangeDirection = true;
        /// <summary>
        /// Set when the map's view is left; the next SetPosition clears it.
        /// </summary>
        public bool resetPositionPending;

        private UnityEvent unityEvent_;

        public VoxelEngine()
        {
            settings = new VoxelEngineSettings();
            manager = new VoxelChunkManager(settings.ChunkSize.x);
            core = new VoxelCore(manager);
            voxelEvents = new VoxelEvents();
            voxelActions = new VoxelActions(manager, voxelEvents, settings.ChunkSize.x);
        }

        public Vector3 Position { get; private set; }

        /// <summary>
        /// The yaw in degrees.
        /// </summary>
        public float Direction { get; private set; }

        public override void Init()
        {
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            core.Dispose();
        }

        /// <summary>
        /// Places the player there.
        /// </summary>
        public void SetPosition(Vector3 position)
        {
            Position = position;
            resetPositionPending = false;
            MyPlayerModel myPlayer;
            if (TryGetSharedObject(out myPlayer))
            {
                myPlayer.model.Position = position;
            }
        }

        public void SetDirection(float angle)
        {
            if (allowChangeDirection)
            {
                Direction = angle;
            }
        }

        public void Update()
        {
            manager.UpdateView(Position, settings.viewRange);
        }
    }
}
