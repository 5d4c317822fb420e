/*
 * Implements IFlurryAnalyticsApi by forwarding each call to the static FlurryAnalytics class from
 * Prime31, adapting arguments where the plugin's overloads differ. Init sets the app version and
 * the session-continue window before starting the session with the API key. Dispose ends the
 * session through OnEndSession.
 */
using System.Collections.Generic;

using Prime31;

namespace FlurryAnalyticsModule
{
    public class FlurryAnalyticsAndroidApi : SharedObject, IFlurryAnalyticsApi 
	{
        public FlurryAnalyticsAndroidApi()
		{
		}

		public override void Dispose()
		{
			// Teardown of this shared object also closes the analytics session.
			OnEndSession();
		}

		public void EndTimedEvent(string eventName, Dictionary<string, string> parameters = null)
		{
			// A null dictionary goes to the overload without parameters rather than being passed
			// through.
			if (parameters == null)
				FlurryAnalytics.EndTimedEvent(eventName);
			else
				FlurryAnalytics.EndTimedEvent(eventName, parameters);
		}

		public void Init(string apiKey, string appVersion, bool logEnabled = false, int sessionContinueSeconds = 10)
		{
			UnityEngine.Debug.Log("Init Flurry Analytics");
			FlurryAnalytics.Init(appVersion);
			// The interface takes seconds and the plugin takes milliseconds, so the default of 10
			// becomes 10000.
			FlurryAnalytics.SetContinueSessionMillis(sessionContinueSeconds * 1000);
			FlurryAnalytics.StartSession(apiKey, true);
		}
		public void LogEvent(string eventName, bool isTimed = false)
		{
			if (isTimed)
				FlurryAnalytics.LogEvent(eventName, true);
			else
				FlurryAnalytics.LogEvent(eventName, (Dictionary<string, string>)null);
		}
		public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed = false)
		{
			// Timed events go through the three-argument overload with true.
			if (isTimed)
				FlurryAnalytics.LogEvent(eventName, parameters, true);
			else
				FlurryAnalytics.LogEvent(eventName, parameters);
		}

		public void OnEndSession()
		{
			FlurryAnalytics.OnEndSession();
		}

		public void SetAge(int age)
		{
			FlurryAnalytics.SetAge(age);
		}

		public void SetGender(Gender gender)
		{
			// Every value other than Male maps to Female.
			FlurryGender flurryGender  = (gender == Gender.Male)? FlurryGender.Male : FlurryGender.Female;
			FlurryAnalytics.SetGender(flurryGender);
		}

		public void SetUserId(string userId)
		{
			FlurryAnalytics.SetUserId(userId);
		}
        
		public void LogPayment(string productName, string productId, int quantity, double price, string currency, string transactionId, Dictionary<string, string> parameters)
		{
			FlurryAnalytics.LogPayment(productName, productId, quantity, price, currency, transactionId, null);
		}
    }
}
