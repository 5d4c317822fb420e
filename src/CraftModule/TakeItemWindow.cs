/*
 * A craft item window with a single take button on its own NGUI panel. Clicking the button raises
 * the Taken event, and callers toggle the button with ActivateTakeButton.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CraftModule
{
    public class TakeItemWindow : CraftItemWindow
    {
        public event Action Taken;

        private readonly UIButton takeButton_;
        private readonly UIPanel takePanel_;

        public TakeItemWindow() : base(ItemWindows.Take)
        {
            takePanel_ = new GameObject("TakeItemWindow").AddComponent<UIPanel>();
            takePanel_.gameObject.layer = (int) Layers.Ui;
            takePanel_.depth = 1100;
            takePanel_.transform.SetParent(nguiManager.FullArea.GoalSetButtonContainer.transform, false);

            takeButton_ = prefabsManager.InstantiateNGUIInAndSetUIText<UIButton>(PrefabNamesNgui.UISetGoalButton, takePanel_.gameObject, Localisations.Get("UI_LootPackWindow_TakeSelection"));
            ButtonSet.Up(takeButton_, HandleSetButtonClicked, HudSystem.ButtonSetGroup.InWindow);
        }

        public void ActivateTakeButton(bool value)
        {
            takeButton_.gameObject.SetActive(value);
        }

        public override void Dispose()
        {
            // Subscribers are dropped first so no handler runs while the panel and button are
            // being destroyed.
            Taken = null;
            Object.Destroy(takePanel_.gameObject);
            Object.Destroy(takeButton_.gameObject);
            base.Dispose();
        }

        private void HandleSetButtonClicked()
        {
            // This window does not hide or close itself here; the response to a click is left to
            // the Taken subscribers.
            Taken.SafeInvoke();
        }

    }
}
