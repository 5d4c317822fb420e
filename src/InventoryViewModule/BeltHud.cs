using System;
using UnityEngine;

namespace InventoryViewModule
{
    /// <summary>
    /// The belt strip a window shows at its bottom: a widget built into a holder, its top edge
    /// topAnchor above the holder's bottom, with its own panel unless RemovePanel was called
    /// before Build. Its slots are laid out as slotViewType.
    /// </summary>
    public class BeltHud : IDisposable
    {
        public int topAnchor;
        public SlotViewType slotViewType;

        private bool ownPanel_ = true;
        private GameObject root_;

        /// <summary>
        /// Draws the belt in the holder's panel instead of a panel of its own.
        /// </summary>
        public void RemovePanel()
        {
            ownPanel_ = false;
        }

        public void Build(GameObject holder)
        {
            root_ = new GameObject("BeltHud");
            root_.transform.SetParent(holder.transform, false);
            if (ownPanel_)
            {
                root_.AddComponent<UIPanel>();
            }
            root_.AddComponent<UIWidget>().SetAnchor(holder, 0f, 0, 0f, 0, 1f, 0, 0f, topAnchor);
        }

        public void SwitchVisible(bool visible)
        {
            if (root_ != null)
            {
                root_.SetActive(visible);
            }
        }

        public void Dispose()
        {
            if (root_ != null)
            {
                UnityEngine.Object.Destroy(root_);
            }
        }
    }
}
