/*
 * Shows the player's amounts for money types 2 and 4 in a HUD widget with a bank button, inside
 * the full-area money container. The constructor takes the shared player model, subscribes to its
 * money-change event and builds the widget, so the player model and NGUI manager must already be
 * shared. Change events refresh only the widget for that type, and only while AutoUpdate is true;
 * otherwise amounts stay stale until UpdateMoneyWidget or UpdateAll reads the model again. Dispose
 * removes the subscription and destroys the built hierarchy.
 */
using System;
using System.Collections.Generic;
using HudSystem;
using NguiTools;
using PlayerModule.MyPlayer;
using UnityEngine;
using MoneysHudHierarchy = BankModule.CrystalWidgetHierarchy;

namespace LastCraftMoneyModule
{
    public class MoneysHud : GuiModlule
    {
        /// <summary>
        /// The match progress manager sets this to false while its table window exists and back to
        /// true in its Dispose, refreshing amounts itself in between.
        /// </summary>
        public bool AutoUpdate = true;

        /// <summary>
        /// Keyed by money type. Build adds only types 2 and 4, so change events for any other type
        /// find no widget and are ignored.
        /// </summary>
        private readonly Dictionary<int, MoneyAmountWidget> moneyWidgets_;
        private readonly MyPlayerModel myPlayerModel_;
        private MoneysHudHierarchy hierarchy_;

        public MoneysHud()
        {
            Shared.Get(out myPlayerModel_);
            myPlayerModel_.money.MoneyAmountUpdated += HandleMoneyAmountUpdated;
            moneyWidgets_ = new Dictionary<int, MoneyAmountWidget>();

            NguiManager nguiManager = Shared.Get<NguiManager>();
            Build(nguiManager.FullArea.MoneyContainer.gameObject, ButtonSetGroup.PlayerInfo);
        }

        public override void Dispose()
        {
            myPlayerModel_.money.MoneyAmountUpdated -= HandleMoneyAmountUpdated;
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
        }

        private void Build(GameObject parent, ButtonSetGroup group)
        {
            PrefabsManagerNGUI nguiPrefabManager;
            Shared.Get(out nguiPrefabManager, 2);

            nguiPrefabManager.Load(PrefabHolders.BankPrefabsHolder);
            hierarchy_ = nguiPrefabManager.InstantiateNGUIIn<MoneysHudHierarchy>(PrefabNamesNgui.UICrystalWidget, parent);
            ButtonSet.Up(hierarchy_.button, HandleBankClick, group);
            // The dictionary key must equal the type given to the widget, because
            // UpdateMoneyWidget looks widgets up by the event's type.
            moneyWidgets_[2] = new MoneyAmountWidget(2, hierarchy_.moneyAmount, true);
            moneyWidgets_[4] = new MoneyAmountWidget(4, hierarchy_.fuelAmount, true);
            // Fills both widgets from the model at once, so they show current amounts before any
            // change event arrives.
            UpdateMoneyWidget(2);
            UpdateMoneyWidget(4);

            var stateSwitcher = Shared.Get<IHudStateSwitcher>();
            stateSwitcher.Register(50, new Behaviour[] { hierarchy_.moneyAmount });
            stateSwitcher.Register(74, new Behaviour[] { hierarchy_.fuelAmount });
        }

        /// <summary>
        /// HandleBankClick checks this same active flag, so hiding the button also turns bank
        /// clicks into no-ops.
        /// </summary>
        public void EnableBuyButton(bool value)
        {
            hierarchy_.buttonWidget.gameObject.SetActive(value);
        }
        
        public void UpdateMoneyWidget(int moneyType)
        {
            MoneyAmountWidget widget;
            if (moneyWidgets_.TryGetValue(moneyType, out widget))
            {
                widget.SetAmount(myPlayerModel_.money.GetMoneyAmount(moneyType));
            }
        }
        
        public void UpdateAll()
        {
            foreach (KeyValuePair<int, MoneyAmountWidget> pair in moneyWidgets_)
            {
                int moneyType = pair.Key;
                MoneyAmountWidget widget = pair.Value;
                widget.SetAmount(myPlayerModel_.money.GetMoneyAmount(moneyType));
            }
        }
        
        private void HandleBankClick()
        {
            // The market's money section opens only when the button is active, both the state
            // switcher and the market are registered, and the switcher reports state 60; otherwise
            // the click does nothing.
            if (hierarchy_.buttonWidget.gameObject.activeSelf)
            {
                IHudStateSwitcher stateSwitcher;
                Shared.TryGet(out stateSwitcher);
                
                IMarket market;
                GuiModuleHolder.TryGet(out market);

                if (stateSwitcher != null &&
                    market != null &&
                    stateSwitcher.GetState(60))
                {
                    market.OpenMoneySection();
                }
            }
        }

        private void HandleMoneyAmountUpdated(int moneyType)
        {
            if (AutoUpdate)
            {
                UpdateMoneyWidget(moneyType);
            }
        }
    }
}
