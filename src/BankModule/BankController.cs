/*
 * Registers the bank's shared objects and passes purchases and money updates between services. On
 * data load it gathers its dependencies and adds the crystals HUD widget. It subscribes to the
 * purchase manager's wait-screen requests and to the sync model's events, so server money amounts
 * are copied into the player model. A purchase request is wrapped in PurchaseLocalData, a wait
 * screen is shown, and the shop manager checks maintenance. The purchase goes to the purchases
 * manager only when that check succeeds; otherwise the wait screen is hidden.
 */
using GameScreenManagerModule.GameState;
using HudSystem;
using NguiTools;
using PlayerModule.MyPlayer;
using PurchasesModule;
using RemoteData;
using ShopModule.Online;
using UnityEngine;
using CrystalsWidget = LastCraftMoneyModule.MoneysHud;


namespace BankModule
{
    public class BankController : SharedObject
    {
        /// <summary>
        /// Adds this controller, the purchase notificator and the wait screen manager to the given
        /// layer. It then lets the purchases module register its own objects on that layer.
        /// </summary>
        public static void InitModule(int layer)
        {
            Shared.Add<BankController>(layer);
            Shared.Add<PurchaseNotificator>(layer);
            Shared.Add<WaitScreenManager>(layer);
            PurchasesModuleController.InitModule(layer);
        }
        
        public override void OnDataLoaded()
        {
            this.GetSharedObject(out gameRestartOnFocusController_);
            this.GetSharedObject(out waitScreenManager_);
            this.GetSharedObject(out purchasesManager_);
            this.GetSharedObject(out playerModel_);
            SyncModelsManager.Get(out syncModel_);

            GuiModuleHolder.Add<CrystalsWidget>();
            purchasesManager_.ShowWaitScreen += ShowWaitScreen;
            syncModel_.Synchronized += HandleSynchronized;
            syncModel_.MoneyChanged += HandleMoneyChanged;
        }

        private void HandleMoneyChanged(MoneyMessage message)
        {
            playerModel_.money.SetMoneyAmount(message.moneyType, message.money);
        }

        /// <summary>
        /// After a full sync it replays every stored money message, so the player model gets every
        /// currency and not only the ones that changed one at a time.
        /// </summary>
        private void HandleSynchronized()
        {
            foreach (var item in syncModel_.Money.Values)
            {
                HandleMoneyChanged(item);
            }
        }

        /// <summary>
        /// Passes 10 and no callback to the wait screen manager. It blocks restart-on-focus for as
        /// long as the screen is shown and lifts the block when the screen hides.
        /// </summary>
        private void ShowWaitScreen(bool show)
        {
            waitScreenManager_.Show(show, 10f, null);
            gameRestartOnFocusController_.SetBlockRestart(show);
        }
        
        public void TryPurchase(string inApp)
        {
            var localPurchase = new PurchaseLocalData();
            localPurchase.inapp = inApp;
            TryPurchase(localPurchase);
        }

        public void TryPurchase(string inApp, int lotId, int inAppId)
        {
            var localPurchase = new PurchaseLocalData();
            localPurchase.inapp = inApp;
            localPurchase.inappId = inAppId;
            localPurchase.lotId = lotId;
            TryPurchase(localPurchase);
        }

        /// <summary>
        /// The shop manager is fetched on each call and the handler is added, and
        /// MaintenanceChecked removes it again, so the handler serves one check only. The pending
        /// purchase is kept in a field, so a second call made before the check returns replaces it.
        /// </summary>
        private void TryPurchase(PurchaseLocalData localPurchase)
        {
            ShowWaitScreen(true);
            currentLocalPurchase_ = localPurchase;
            this.GetSharedObject(out networkShopManager_);
            networkShopManager_.OnMaintenanceChecked += MaintenanceChecked;
            networkShopManager_.CheckMaintenance();
        }

        private void MaintenanceChecked(bool succeed)
        {
            networkShopManager_.OnMaintenanceChecked -= MaintenanceChecked;
            if(succeed)
                purchasesManager_.TryPurchase(currentLocalPurchase_);
            else
            {
                ShowWaitScreen(false);
            }
        }
        
        
        /// <summary>
        /// If syncModel_ was never set, the method returns without removing any handlers.
        /// </summary>
        public override void Dispose()
        {
            if (syncModel_ == null)
                return;
            syncModel_.Synchronized -= HandleSynchronized;
            syncModel_.MoneyChanged -= HandleMoneyChanged;
            purchasesManager_.ShowWaitScreen -= ShowWaitScreen;
        }

        private PurchasesManager purchasesManager_;
        private MyPlayerModel playerModel_;
        private NetworkShopManager networkShopManager_;
        private GameRestartOnFocusController gameRestartOnFocusController_;
        private WaitScreenManager waitScreenManager_;
        private BankSyncModel syncModel_;

        private PurchaseLocalData currentLocalPurchase_;
    }
}
