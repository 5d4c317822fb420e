using PurchasesModule;
using SolleTo.Infrastructure;

namespace BankModule
{
    /// <summary>
    /// Tells the player what a purchase gave them, by the message of its type ("UI_Message_Buy_" and
    /// the type: the item's id, then the count).
    /// </summary>
    public class PurchaseNotificator : SharedObject
    {
        /// <summary>
        /// fromMail: the item came through the mailbox rather than straight from the purchase.
        /// </summary>
        public void AddPurchaseItem(int itemId, bool fromMail, PurchaseItemType type, int count)
        {
            MessageBroadcaster.ReportInfo(string.Format(Localisations.Get("UI_Message_Buy_" + type), itemId, count));
        }

        /// <summary>
        /// Tells the player the money a match's reward gave (money type, then amount), then calls back.
        /// </summary>
        public void ExtractPvpReward(RemoteDataModule.TopRewardMessage reward, System.Action callback)
        {
            MessageBroadcaster.ReportInfo(string.Format(Localisations.Get("UI_Message_PvpReward"), reward.moneyType, reward.money));
            callback.SafeInvoke();
        }
    }
}
