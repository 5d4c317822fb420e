/*
 * Wrapper over the Flurry analytics service. Init takes the API key, the app version, a logging
 * flag and a session continue time in seconds. Events, timed events, user age, gender and id, and
 * payments are logged through the other methods. EndTimedEvent closes an event that was logged
 * with isTimed set and may attach parameters.
 */
using System.Collections.Generic;

namespace FlurryAnalyticsModule
{
  public interface IFlurryAnalyticsApi : ISharedObject
  {
    void EndTimedEvent(string eventName, Dictionary<string, string> parameters = null);
    void Init(string apiKey, string appVersion, bool logEnabled = false, int sessionContinueSeconds = 10);
    void LogEvent(string eventName, bool isTimed = false);
    void LogEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed = false);
    void SetAge(int age);
    void SetGender(Gender gender);
    void SetUserId(string userId);
    void LogPayment(string productName, string productId, int quantity, double price, string currency, string transactionId, Dictionary<string, string> parameters = null);
  }
}
