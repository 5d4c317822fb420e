/*
 * Sends each market command with a callback that raises the matching event with the server's
 * reply. It keeps no state of its own, and in-app purchase replies come as BuyLotResponse on their
 * own event.
 */
namespace MarketOnlineModule
{
    using System;
    using Online;
    using RemoteData;

    /// <summary>
    /// The market's commands to the game server; each reply raises its event.
    /// </summary>
    public class MarketOnline : SwitchableOnlineMessengerApi, IMarketOnline
    {
        public event Action<BuyLotResponse> BuyLotResponseReceived;
        public event Action<MailStorageTakeItemsResponse> MailTakeResponseReceived;
        public event Action<BuyLotResponse> BuyInAppResponseReceived;

        public void SendBuyLot(int lotId, int lotCount)
        {
            Send<BuyLotResponse>(new BuyLotCommand(lotId, lotCount), response => BuyLotResponseReceived.SafeInvoke(response));
        }

        public void SendMailTakeItems(int[] itemIds)
        {
            Send<MailStorageTakeItemsResponse>(new MailStorageTakeItemsCommand(itemIds), response => MailTakeResponseReceived.SafeInvoke(response));
        }

        public void SendBuyInapp(int lotId, int inappId, string orderId, string purchaseData, string signature,
            string pf, string udid, string clientVersion)
        {
            // Every receipt field is passed to the command unchanged.
            Send<BuyLotResponse>(new BuyInappCommand(lotId, inappId, orderId, purchaseData, signature, pf, udid, clientVersion),
                response => BuyInAppResponseReceived.SafeInvoke(response));
        }
    }
}
