/*
 * Builds one debug menu button from a DebugButton model. The constructor creates the button prefab
 * under the given parent and styles its label. It also binds the model's action to the button's
 * click and subscribes to title changes, so the label follows the model. Dispose undoes the title
 * subscription and destroys the widget.
 */
using System;
using SolleTo;
using SolleTo.Utils;
using UnityEngine;

namespace DebugUtils
{
    public class DebugGuiButton : IDisposable
    {
        private readonly DebugButton model_;
        public readonly UIWidget widget;
        private readonly UILabel label_;

        public DebugGuiButton(DebugButton model, GameObject parent, int layer)
        {
            model_ = model;

            // The prefab manager is resolved from the layer the owning controller passes in.
            NguiTools.PrefabsManagerNGUI prefabsManager = Shared.Get<NguiTools.PrefabsManagerNGUI>(layer);

            widget = prefabsManager.InstantiateNGUIIn<UIWidget>(DebugGuiController.buttonPrefab, parent);

            var button = widget.gameObject.GetComponentInChildren<UIButton>(true);

            label_ = widget.gameObject.GetComponentInChildren<UILabel>(true);
            label_.text = model.Title;

            // With fixed width and ResizeHeight, long titles wrap onto more lines instead of being
            // cut off.
            label_.overflowMethod = UILabel.Overflow.ResizeHeight;
            label_.alignment = NGUIText.Alignment.Center;
            label_.fontSize = 30;
            label_.effectStyle = UILabel.Effect.None;


            ButtonSet.Up(button, model.action, HudSystem.ButtonSetGroup.Hud);

            widget.height = 60;
            widget.width = 250;
            // Label is 8 pixels narrower than the 250-wide widget, leaving 242 for text.
            label_.width = widget.width - 8;

            // This subscription keeps the model pointing at this object until Dispose removes it.
            model.TitleChanged += HandleTitleChanged;
        }

        public void Dispose()
        {
            model_.TitleChanged -= HandleTitleChanged;

            UnityEngine.Object.Destroy(widget.gameObject);
        }

        private void HandleTitleChanged()
        {
            label_.text = model_.Title;
        }
    }
}
