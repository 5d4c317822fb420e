// Stand-in for the Prime31 Flurry plug-in: each call is logged as "Flurry: ..." and nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class FlurryAnalytics
    {
        public static void Init(string appVersion)
        {
            Write("init " + appVersion);
        }

        public static void SetContinueSessionMillis(long milliseconds)
        {
            Write("continue session " + milliseconds + " ms");
        }

        /// <summary>The key is not logged.</summary>
        public static void StartSession(string apiKey, bool sendCrashReports)
        {
            // sendCrashReports is ignored as well.
            Write("session started");
        }

        public static void OnEndSession()
        {
            Write("session ended");
        }

        public static void LogEvent(string eventName, bool isTimed)
        {
            Write("event " + eventName + (isTimed ? " timed" : string.Empty));
        }

        public static void LogEvent(string eventName, Dictionary<string, string> parameters, bool isTimed = false)
        {
            Write("event " + eventName + Text(parameters) + (isTimed ? " timed" : string.Empty));
        }

        public static void EndTimedEvent(string eventName)
        {
            Write("end event " + eventName);
        }

        public static void EndTimedEvent(string eventName, Dictionary<string, string> parameters)
        {
            Write("end event " + eventName + Text(parameters));
        }

        public static void SetAge(int age)
        {
            Write("age " + age);
        }

        /// <summary>Takes the plug-in's FlurryGender, which the game's build holds.</summary>
        public static void SetGender(Enum gender)
        {
            Write("gender " + gender);
        }

        public static void SetUserId(string userId)
        {
            Write("user " + userId);
        }

        public static void LogPayment(string productName, string productId, int quantity, double price, string currency,
            string transactionId, Dictionary<string, string> parameters)
        {
            Write(string.Format("payment {0} {1} x{2} {3} {4} {5}{6}", productName, productId, quantity, price, currency, transactionId, Text(parameters)));
        }

        private static string Text(Dictionary<string, string> parameters)
        {
            return parameters == null ? string.Empty : " {" + string.Join(", ", parameters.Select(pair => pair.Key + ": " + pair.Value)) + "}";
        }

        private static void Write(string line)
        {
            Debug.Log("Flurry: " + line);
        }
    }
}
