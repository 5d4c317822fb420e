using ContentSettingsModule;

namespace FacebookFriendsModule
{
    public class FacebookFriendsSettingsEntry : SettingsItem
    {
        /// <summary>
        /// На какое количество подарков создаётся лимит в день.
        /// </summary>
        public int fbGiftLimit = 10;
        /// <summary>
        /// Что игрок получает за подарок.
        /// </summary>
        public int fbGiftBonusId = 749;
        /// <summary>
        /// Время, за которое восстанавливается лимит в сек.
        /// </summary>
        public int fbGiftLimitTime = 24 * 60 * 60;
        /// <summary>
        /// Количество очков, которые необходимо получить за отправленные подарки, для получения награды.
        /// </summary>
        public int fbGiftSendBonusCount = 10;
        /// <summary>
        /// Награда, которую игрок получает за достижение лимита очков за отправленные подарки.
        /// </summary>
        public int fbGiftSendBonusId = 749;
        /// <summary>
        /// Отображать ли кнопку Social в настройках
        /// </summary>
        public int showSocialButton = 1;

        /// <summary>
        /// Each default matches its field initializer, so a missing key leaves the value the entry
        /// started with. base.Deserialize runs after these fields are read.
        /// </summary>
        public override void Deserialize()
        {
            fbGiftLimit = TryGetInt("fbGiftLimit", 10);
            fbGiftBonusId = TryGetInt("fbGiftBonusId", 749);
            // 24 * 60 * 60 = 86400 seconds, which is one day.
            fbGiftLimitTime = TryGetInt("fbGiftLimitTime", 24 * 60 * 60);
            fbGiftSendBonusCount = TryGetInt("fbGiftSendBonusCount", 10);
            fbGiftSendBonusId = TryGetInt("fbGiftSendBonusId", 749);
            showSocialButton = TryGetInt("showSocialButton", 1);
            base.Deserialize();
        }
    }
}
