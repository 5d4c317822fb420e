// Stand-in for the AppsFlyer plug-in: each call is logged as "AppsFlyer: ..." and nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    /// <summary>
    /// The key is dropped and not logged, while the real plug-in keeps it for its later SDK calls.
    /// </summary>
    public static void setAppsFlyerKey(string key)
    {
        Write("key set");
    }

    public static void setAppID(string appId)
    {
        Write("app " + appId);
    }

    public static void init(string devKey)
    {
        Write("init");
    }

    public static void setCollectIMEI(bool collect)
    {
        Write("collect IMEI " + collect);
    }

    public static void loadConversionData(string callbackObject)
    {
        Write("conversion data to " + callbackObject);
    }

    public static void createValidateInAppListener(string callbackObject, string success, string failure)
    {
        Write(string.Format("in-app validation to {0}.{1}/{2}", callbackObject, success, failure));
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Write("event " + eventName + " {" + string.Join(", ", eventValues.Select(pair => pair.Key + ": " + pair.Value)) + "}");
    }

    private static void Write(string line)
    {
        Debug.Log("AppsFlyer: " + line);
    }
}
