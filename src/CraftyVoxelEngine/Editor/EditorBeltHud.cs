using System;
using InventoryViewModule;
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// The voxel editor's belt in a window: a belt built at once into the holder, drawn in the
    /// window's panel.
    /// </summary>
    public class EditorBeltHud : IDisposable
    {
        private readonly BeltHud belt_ = BeltHudFabric.Get();

        public EditorBeltHud(GameObject holder)
        {
            belt_.RemovePanel();
            belt_.Build(holder);
        }

        public void SwitchVisible(bool visible)
        {
            belt_.SwitchVisible(visible);
        }

        public void Dispose()
        {
            belt_.Dispose();
        }
    }
}
