/*
 * Holds string key constants for the friends and gifting screens. Each const name is derived from
 * its key string, so callers reference LangMap members instead of typing literal keys.
 */
namespace FacebookFriendsModule
{
    public static class LangMap
    {
        /// <summary>
        /// The four numbered keys share one prefix and differ only by the trailing digit. The
        /// string value is what callers pass on, so renaming a const changes only references, while
        /// editing the string changes the key itself.
        /// </summary>
        public const string uiFacebookConnect1 = "UI_FacebookConnect1";
        public const string uiFacebookConnect2 = "UI_FacebookConnect2";
        public const string uiFacebookConnect3 = "UI_FacebookConnect3";
        public const string uiFacebookConnect4 = "UI_FacebookConnect4";
        public const string uiFacebookConnectButton = "UI_FacebookConnectButton";
        public const string uiFacebookConnectTitle = "UI_FacebookConnectTitle";
        public const string uiFacebookFriendsTitle = "UI_FacebookFriendsTitle";
        public const string uiGiftAvailableIn = "UI_GiftAvailableIn";
        public const string uiGiftSent = "UI_GiftSent";
        public const string uiGiftsLeft = "UI_GiftsLeft";
        public const string uiGiftsLimitWarning = "UI_GiftsLimitWarning";
        public const string uiNoFriendsLabel = "UI_NoFriendsLabel";
        public const string uiReceivedGiftsHint = "UI_ReceivedGiftsHint";
        public const string uiSendGift = "UI_SendGift";
        public const string uiSendNgiftsHint = "UI_SendNGiftsHint";
        public const string uiTakeAllGiftsButton = "UI_TakeAllGiftsButton";
        public const string uiTakeGift = "UI_TakeGift";
        public const string uiTakeGiftMessageFb = "UI_TakeGiftMessageFb";
        public const string uiTakeGiftsButton = "UI_TakeGiftsButton";
        public const string uiTakeGiftsTitle = "UI_TakeGiftsTitle";
    }
}
