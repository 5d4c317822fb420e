/*
 * Wires the market to the server once data has loaded. Buys requested by MarketManager go out
 * through IMarketOnline. Buy replies open the received-items window and complete the purchase, and
 * mail-take replies remove each taken item from the mailbox. Dispose undoes the subscriptions only
 * if OnDataLoaded has run.
 */
namespace MarketOnlineModule
{
    using MarketModule;
    using PurchasesModule;
    using RemoteData;

    /// <summary>
    /// Joins the market to the server: the market's buys go out as commands, and the replies put the
    /// bought items before the player and take the claimed ones out of the mailbox.
    /// </summary>
    public class NetworkMarketManager : SharedObject
    {
        private IMarketOnline marketOnline_;
        private MarketManager marketManager_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out marketOnline_);
            GetSharedObject(out marketManager_);
            marketManager_.SendBuyLot += HandleSendBuyLot;
            marketManager_.SendBuyInappLot += HandleSendBuyInappLot;
            marketOnline_.BuyLotResponseReceived += HandleBuyLotResponse;
            marketOnline_.MailTakeResponseReceived += HandleMailTakeResponse;
        }

        public override void Dispose()
        {
            // A null manager means OnDataLoaded never ran, so nothing was subscribed.
            if (marketManager_ == null)
            {
                return;
            }
            marketManager_.SendBuyLot -= HandleSendBuyLot;
            marketManager_.SendBuyInappLot -= HandleSendBuyInappLot;
            marketOnline_.BuyLotResponseReceived -= HandleBuyLotResponse;
            marketOnline_.MailTakeResponseReceived -= HandleMailTakeResponse;
        }

        public void SendTakeMail(int itemId)
        {
            // Sends a single id as a one-element array.
            marketOnline_.SendMailTakeItems(new[] { itemId });
        }

        private void HandleSendBuyLot(MarketItemController item)
        {
            // Each buy asks for a count of 1.
            marketOnline_.SendBuyLot(item.Entry.id, 1);
        }

        private void HandleSendBuyInappLot(PurchaseSaveData receipt)
        {
            // The device's unique id and the application version from Unity are added to the
            // stored receipt fields.
            marketOnline_.SendBuyInapp(receipt.lotId, receipt.inappId, receipt.orderId, receipt.purchaseData, receipt.signature,
                receipt.pf, UnityEngine.SystemInfo.deviceUniqueIdentifier, UnityEngine.Application.version);
        }

        /// <summary>
        /// A reply that bought nothing changes nothing.
        /// </summary>
        private void HandleBuyLotResponse(BuyLotResponse response)
        {
            if (response.moneyUpdate == null && response.mailStorageItemUpdate == null)
            {
                // A reply with neither a money update nor mail items is ignored. If either is set,
                // the mail update is passed on as it is, even when null.
                return;
            }
            marketManager_.OpenitemsReceivedToPostWindow(response.mailStorageItemUpdate);
            marketManager_.OnPurchaseCompleted();
        }

        private void HandleMailTakeResponse(MailStorageTakeItemsResponse response)
        {
            if (response.itemIds == null)
            {
                return;
            }
            // Each returned id is removed in the order the reply lists it.
            foreach (int itemId in response.itemIds)
            {
                marketManager_.RemoveMailItem(itemId);
            }
        }
    }
}
