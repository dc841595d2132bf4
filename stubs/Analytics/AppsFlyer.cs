// Stand-in for the AppsFlyer attribution SDK's Unity class AppsFlyer: nothing is sent anywhere; the key, app id and user id are kept and each event is written to the log.
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyer : MonoBehaviour
{
    public static string DevKey { get; private set; }
    public static string AppId { get; private set; }
    public static string CustomerUserId { get; private set; }

    public static void setAppsFlyerKey(string key)
    {
        DevKey = key;
    }

    public static void setAppID(string appId)
    {
        AppId = appId;
    }

    public static void init(string devKey, string callbackObject)
    {
        DevKey = devKey;
    }

    public static void setCustomerUserID(string id)
    {
        CustomerUserId = id;
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Debug.Log("AppsFlyer event " + eventName + ": " + eventValue);
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer event " + eventName + ": " + (eventValues == null ? 0 : eventValues.Count) + " values");
    }
}
