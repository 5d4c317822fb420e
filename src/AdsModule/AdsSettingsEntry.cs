/*
 * Holds tunable ad values such as timeouts, cooldowns, reward amounts and per-platform ad network
 * keys and ids. Field initializers set the starting values. Deserialize then reassigns each field
 * through TryGetInt or TryGetString, passing the same value as the fallback argument. The base
 * Deserialize runs only after all of this class's fields have been reassigned.
 */
using ContentSettingsModule;

namespace AdsModule
{
    public class AdsSettingsEntry : SettingsItem
    {
        public int adChestTimeout = 60;

        public int AdsAvailable = 1;

        public int adsCountUntilCooldown = 6;

        public int adsGlobalCooldown = 3600;

        public int adShowingCooldown = 180;

        public string appodealAppKeyAndroid = "YOUR_APPODEAL_ANDROID_APP_KEY";

        public string appodealAppKeyIos = "YOUR_APPODEAL_IOS_APP_KEY";

        public int craftTimeSkippedForAd = 180;

        public int fuelRestoreAmountForAd = 20;

        public string fyberAppIdAndroid = "YOUR_FYBER_ANDROID_APP_ID";

        public string fyberAppIdAndroidTest = "YOUR_FYBER_ANDROID_TEST_APP_ID";

        public string fyberAppIdIOS = "YOUR_FYBER_IOS_APP_ID";

        public string fyberAppIdIOSTest = "YOUR_FYBER_IOS_TEST_APP_ID";

        public string fyberAppKeyAndroid = "YOUR_FYBER_APP_KEY";

        public string fyberAppKeyIOS = "YOUR_FYBER_APP_KEY";

        public int moneyAmountForAd = 2;

        /// <summary>
        /// Has no initializer, so it starts at 0, which matches the 0 fallback that Deserialize
        /// passes for it.
        /// </summary>
        public int preloadAdOnStart;

        public int test = 12;

        /// <summary>
        /// Keys are read in an order unrelated to the field declarations. Each key string is the
        /// field name spelled exactly, including case, as in "AdsAvailable" next to
        /// "adsGlobalCooldown". A field renamed without its key string, or a fallback changed in
        /// one place only, makes the initializer and the fallback disagree.
        /// </summary>
        public override void Deserialize()
        {
            adChestTimeout = TryGetInt("adChestTimeout", 60);
            adShowingCooldown = TryGetInt("adShowingCooldown", 180);
            appodealAppKeyAndroid = TryGetString("appodealAppKeyAndroid", "YOUR_APPODEAL_ANDROID_APP_KEY");
            appodealAppKeyIos = TryGetString("appodealAppKeyIos", "YOUR_APPODEAL_IOS_APP_KEY");
            test = TryGetInt("test", 12);
            fyberAppKeyAndroid = TryGetString("fyberAppKeyAndroid", "YOUR_FYBER_APP_KEY");
            fyberAppKeyIOS = TryGetString("fyberAppKeyIOS", "YOUR_FYBER_APP_KEY");
            fuelRestoreAmountForAd = TryGetInt("fuelRestoreAmountForAd", 20);
            fyberAppIdAndroid = TryGetString("fyberAppIdAndroid", "YOUR_FYBER_ANDROID_APP_ID");
            fyberAppIdIOS = TryGetString("fyberAppIdIOS", "YOUR_FYBER_IOS_APP_ID");
            AdsAvailable = TryGetInt("AdsAvailable", 1);
            adsGlobalCooldown = TryGetInt("adsGlobalCooldown", 3600);
            adsCountUntilCooldown = TryGetInt("adsCountUntilCooldown", 6);
            craftTimeSkippedForAd = TryGetInt("craftTimeSkippedForAd", 180);
            fyberAppIdAndroidTest = TryGetString("fyberAppIdAndroidTest", "YOUR_FYBER_ANDROID_TEST_APP_ID");
            fyberAppIdIOSTest = TryGetString("fyberAppIdIOSTest", "YOUR_FYBER_IOS_TEST_APP_ID");
            moneyAmountForAd = TryGetInt("moneyAmountForAd", 2);
            preloadAdOnStart = TryGetInt("preloadAdOnStart", 0);
            // Called last, so anything the base class does runs after every field here has been
            // assigned.
            base.Deserialize();
        }
    }
}
