/*
 * Disposes a voxel core once it reports it has finished, then completes the task. Start creates a
 * helper game object whose NullEvent runs TestCoreAndDestroy. Each time it fires, that method
 * checks isFinished and, when true, tears everything down.
 */
using SolleTo.Infrastructure;
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class WaitForVoxelTreadTask : AsynchronousTask
    {
        private VoxelCore core_;
        private UnityEventComponent unityEvent_;
        public WaitForVoxelTreadTask(VoxelCore core)
        {
            core_ = core;
        }

        public override void Start()
        {
            var go = new GameObject();
            if (Application.isPlaying)
            {
                // DontDestroyOnLoad is applied only in play mode, so the helper survives scene
                // loads while the game runs.
                Object.DontDestroyOnLoad(go);
            }
            unityEvent_ = go.AddComponent<UnityEventComponent>();
            unityEvent_.NullEvent += TestCoreAndDestroy;
        }

        public void TestCoreAndDestroy(UnityEventType type)
        {
            if(core_.isFinished)
            {
                // The core is disposed and the helper destroyed before Complete, so nothing keeps
                // polling after the task ends.
                core_.Dispose();
                Object.Destroy(unityEvent_.gameObject);
                Complete();
            }
        }
    }
}
