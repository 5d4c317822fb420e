/*
 * Implements the analytics API for editor runs by writing each call to the log instead of sending
 * anything. Every method formats its arguments into a message and passes it to DebugLog, which
 * adds a common prefix. Init, sessions, user properties, events and payments therefore have no
 * effect beyond log output.
 */
using System.Collections.Generic;

namespace FlurryAnalyticsModule
{
	public class FlurryAnalyticsEditorApi : SharedObject, IFlurryAnalyticsApi
	{
		public void EndTimedEvent(string eventName, Dictionary<string, string> parameters = null)
		{
			DebugLog("End timed event: " + eventName);
		}

		public void Init(string apiKey, string appVersion, bool logEnabled = false, int sessionContinueSeconds = 10)
		{
			DebugLog("Init");
		}

		public void LogEvent(string eventName, bool isTimed = false)
		{
			DebugLog("Log event: " + eventName + " isTimed: " + isTimed);
		}

		public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
		{
			// Only the presence of parameters is noted; their keys and values are not printed.
			DebugLog("Log event: " + eventName + " isTimed: " + isTimed + " with parameters");
		}

		public void SetAge(int age)
		{
			DebugLog("Set user age: " + age);
		}

		public void SetAppVersion(string appVersion)
		{
			DebugLog("Application version changed to: " + appVersion);
		}

		public void SetGender(Gender gender)
		{
			DebugLog("Set user gender: " + gender);
		}

		public void SetUserId(string userId)
		{
			DebugLog("Set unique user id: " + userId);
		}

		public void StartSession()
		{
			DebugLog("StartSession");
		}

		public void SetLocation(float latitude, float longitude)
		{
			DebugLog(string.Format("SetLocation latitude:{0} longitude:{1}", latitude, longitude));
		}

		public void SetReportLocation(bool report)
		{
			DebugLog("StartSession");
		}

		public void LogPayment(string productName, string productId, int quantity, double price, string currency, string transactionId, Dictionary<string, string> parameters)
		{
			// Only product name and id are logged; quantity, price, currency and transaction id
			// are left out.
			DebugLog(string.Format("LogPayment productName:{0} productId:{1}", productName, productId));
		}

		/// <summary>
		/// One helper gives every message the same "[Statistics]: Flurry: " prefix so editor output
		/// can be filtered.
		/// </summary>
		private void DebugLog(string message)
		{
			Log.Info("[Statistics]: Flurry: " + message);
		}
	}
}
