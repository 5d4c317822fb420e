/*
 * Registers with the SDK on Android: sets the dev key, uses the app id from
 * Application.identifier, initialises, turns off IMEI collection and routes conversion-data and
 * purchase-validation callbacks to the proxy object by name.
 */
using UnityEngine;
using StatisticsModule;

namespace AppsFlyerModule {
	public class AppsFlyerControllerAndroid : AppsFlyerController {
		#region Register
		protected override void Register(string devKey, string appKey) {
			AppsFlyer.setAppsFlyerKey(devKey);
			AppsFlyer.setAppID(Application.identifier);
			AppsFlyer.init(devKey);
			AppsFlyer.setCollectIMEI(false);
			AppsFlyer.loadConversionData(APPS_FLYER_PROXY_NAME);
			AppsFlyer.createValidateInAppListener(APPS_FLYER_PROXY_NAME, 
				"onInAppBillingSuccess", "onInAppBillingFailure");
		}
		#endregion
	}
}
