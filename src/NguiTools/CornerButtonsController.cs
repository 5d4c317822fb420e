using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// The buttons in the top-right corner of the HUD, one a slot index and laid out in index order;
    /// Reposition lays out the ones shown.
    /// </summary>
    public class CornerButtonsController : SharedObject
    {
        private readonly SortedDictionary<int, MonoBehaviour> buttons_ = new SortedDictionary<int, MonoBehaviour>();
        private NguiManager nguiManager_;
        private PrefabsManagerNGUI prefabsManager_;

        public override void Init()
        {
            GetSharedObject(out nguiManager_);
            GetSharedObject(out prefabsManager_);
        }

        /// <summary>
        /// Puts the prefab's button in the slot, in place of the one there before.
        /// </summary>
        public T AddButton<T>(string prefabName, int index) where T : MonoBehaviour
        {
            RemoveButton(index);
            var button = prefabsManager_.InstantiateNGUIIn<T>(prefabName, nguiManager_.FullArea.TopRightHorizontalGrid.gameObject);
            buttons_[index] = button;
            button.transform.SetSiblingIndex(buttons_.Keys.Count(key => key < index));
            Reposition();
            return button;
        }

        public void RemoveButton(int index)
        {
            MonoBehaviour button;
            if (buttons_.TryGetValue(index, out button))
            {
                buttons_.Remove(index);
                Object.Destroy(button.gameObject);
                Reposition();
            }
        }

        public void Reposition()
        {
            var grid = nguiManager_.FullArea.TopRightHorizontalGrid;
            if (grid != null)
            {
                grid.repositionNow = true;
            }
        }
    }
}
