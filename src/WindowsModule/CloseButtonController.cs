/*
 * Creates a close button on its own high-depth panel in the safe area and raises Clicked when the
 * button is pressed. Dispose clears subscribers and destroys the button and the panel.
 */
using System;
using NguiTools;
using UnityEngine;
using GuiElementsModule;

namespace WindowsModule
{
    public class CloseButtonController : IDisposable
    {
        GameObject buttonGameObject_;
        UIWidget buttonWidget_;
        NguiManager nguiManager_;
        GameObject panelGameObject_;

        public event Action Clicked;

        public CloseButtonController()
        {
            var prefabManager = Shared.Get<PrefabsManagerNGUI>(2);
            prefabManager.Load(PrefabHolders.WindowsModule);
            nguiManager_ = Shared.Get<NguiManager>();

            panelGameObject_ = new GameObject("closeButtonPanel");
            panelGameObject_.transform.SetParent(nguiManager_.SafeArea.transform, false);
            panelGameObject_.layer = nguiManager_.SafeArea.gameObject.layer;
            var panel = panelGameObject_.AddComponent<UIPanel>();
            panel.depth = 900;

            var button = prefabManager.InstantiateNGUIIn<UIButton>(PrefabNamesNGUI.UICloseButton, panelGameObject_);
            ButtonSet.Up(button, () =>
            {
                Clicked.SafeInvoke();
            });
            buttonGameObject_ = button.gameObject;
            buttonWidget_ = buttonGameObject_.GetComponent<UIWidget>();
            // The craft-buy and watch-ad containers move under this panel and keep their world
            // positions. Destroying the panel in Dispose destroys them too.
            nguiManager_.FullArea.CraftBuyButtonContainer.transform.SetParent(panelGameObject_.transform, true);
            nguiManager_.FullArea.WatchAdButtonContainer.transform.SetParent(panelGameObject_.transform, true);
            SetAnchor();
        }

        public virtual void Dispose()
        {
            Clicked = null;
            MonoBehaviour.Destroy(buttonGameObject_);
            MonoBehaviour.Destroy(panelGameObject_);
        }

        public void SetActive(bool active)
        {
            buttonGameObject_.SetActive(active);
        }

        private void SetAnchor()
        {
            int top = 30;
            int buttonSize = UIStandart.SLOT_SIZE;
            int bottom = top + buttonSize;
            // Relative values of 0 tie every edge to the safe area's left or bottom. With
            // SLOT_SIZE 150, the left and bottom edges sit 30 units in and the right and top edges
            // 180, giving a 150-unit square near the bottom-left corner.
            buttonWidget_.SetAnchor(nguiManager_.SafeArea.gameObject, 0, top, 0, top, 0, bottom, 0, bottom);
        }

    }
}
