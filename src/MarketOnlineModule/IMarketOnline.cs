/*
 * Shared object that sends market requests: buying a counted lot, taking mail items by id, and
 * buying an in-app product along with its order id, purchase data, signature and client details.
 * Lot purchases and in-app purchases both report back through BuyLotResponse events, but on
 * separate events, so each listener must subscribe to the right one.
 */
namespace MarketOnlineModule
{
    using System;
    using RemoteData;

    public interface IMarketOnline : ISharedObject
    {
        event Action<BuyLotResponse> BuyLotResponseReceived;
        event Action<MailStorageTakeItemsResponse> MailTakeResponseReceived;
        event Action<BuyLotResponse> BuyInAppResponseReceived;
        void SendBuyLot(int lotId, int lotCount);
        void SendMailTakeItems(int[] itemIds);
        void SendBuyInapp(int lotId, int inappId, string orderId, string purchaseData, string signature,
            string pf, string udid, string clientVersion);
    }
}
