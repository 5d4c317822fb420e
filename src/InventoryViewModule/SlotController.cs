using System;
using InventoryModule;
using NguiTools;
using UnityEngine;

namespace InventoryViewModule
{
    /// <summary>
    /// Shows one slot model in a slot view of the given type, unlocked until its window marks it;
    /// Clicked fires when the slot is clicked.
    /// </summary>
    public class SlotController : IDisposable
    {
        public SlotController(SlotViewType viewType, SlotModel model, Transform parent = null)
        {
            Model = model;
            var prefabsManager = Shared.Get<PrefabsManagerNGUI>((int) GameContext.Game);
            prefabsManager.Load(PrefabHolders.InventoryViewModule);
            View = prefabsManager.InstantiateNGUIIn<SlotView>(viewType == SlotViewType.Big ? PrefabNamesNGUI.UiUniBigSlot : PrefabNamesNGUI.UiUniSlot, parent != null ? parent.gameObject : null);
            ButtonSet.Up(View.button, () => Clicked.SafeInvoke(this), HudSystem.ButtonSetGroup.InWindow);
            View.goLockedIcon_.SetActive(false);
            Redraw();
        }

        public event Action<SlotController> Clicked;

        public SlotModel Model { get; private set; }

        public SlotView View { get; private set; }

        /// <summary>
        /// Shows the artikul the model holds: its title and icon.
        /// </summary>
        public void Redraw()
        {
            var entry = Model.Entry;
            View.gameObject.name = entry != null ? entry.title : "Empty";
            View.label.text = entry != null ? entry.title : string.Empty;
            if (entry != null)
            {
                Shared.Get<NguiManager>().SetIconSprite(View.icon, entry.id.ToString(), InventoryUtils.GetArticulIconPath(entry.id));
            }
        }

        public void SetParent(Transform parent)
        {
            View.transform.SetParent(parent, false);
        }

        public void SetVisible(bool visible)
        {
            View.gameObject.SetActive(visible);
        }

        public void Dispose()
        {
            Clicked = null;
            UnityEngine.Object.Destroy(View.gameObject);
        }
    }
}
