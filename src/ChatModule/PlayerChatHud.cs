/*
 * Adds a localized chat button to the corner buttons at a fixed index and re-raises its clicks as
 * ButtonClicked. Visible switches the button on or off. Each time the HUD switcher activates the
 * corner-buttons state, the button's active state is set again from the stored flag, so the state
 * switch cannot show a button that Visible turned off. Dispose removes the button from that same
 * index.
 */
using System;
using HudSystem;
using NguiTools;
using UnityEngine;

namespace ChatModule
{
    public class PlayerChatHud : HeadUpDisplay
    {
        public event Action ButtonClicked;

        public bool Visible
        {
            get
            {
                return visible_;
            }

            set
            {
                visible_ = value;
                button_.gameObject.SetActive(visible_);
            }
        }

        private const int CHAT_BUTTON_INDEX = 4;
        private const int HUD_WITH_CORNER_BUTTONS_STATE = 2;

        private readonly CornerButtonsController cornerButtonsController_;
        private InventoryButtonHierarchy button_;
        /// <summary>
        /// The flag starts false, so the first activation of the corner-buttons state hides the
        /// button until Visible is set true.
        /// </summary>
        private bool visible_;

        public PlayerChatHud()
        {
            Shared.Get(out cornerButtonsController_);
            prefabsManager.Load(PrefabHolders.ChatModulePrefabsHolder);

            button_ = cornerButtonsController_.AddButton<InventoryButtonHierarchy>(PrefabNamesNGUI.FUIChatButton, CHAT_BUTTON_INDEX);
            var buttonLabel = button_.GetComponentInChildren<UILabel>();

            // The label is optional; without one, the button keeps its prefab text.
            if(buttonLabel != null)
            {
                buttonLabel.text = Localisations.Get("UI_Chat_Title");
            }

            var hudStateItem = new HudStateItem(button_);
            hudStateItem.Activated += (state) => { button_.gameObject.SetActive(visible_); };
            // The item is registered under the corner-buttons state, and its Activated handler
            // restores the stored visibility whenever that state comes on.
            hudStateSwitcher.Register(HUD_WITH_CORNER_BUTTONS_STATE, hudStateItem);

            button_.button.Up(HandleButtonClicked, ButtonSetGroup.Hud);
        }

        public override void Dispose()
        {
            cornerButtonsController_.RemoveButton(CHAT_BUTTON_INDEX);
            base.Dispose();
        }

        private void HandleButtonClicked()
        {
            ButtonClicked.SafeInvoke();
        }
    }
}
