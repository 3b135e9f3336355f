using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Sends the tracking events to the Facebook SDK as app events.
/// </summary>
public static class FacebookController
{
    public static void Init()
    {
        FB.Init();
    }

    public static void TrackingEvents(string category, string eventName, string paramOne, string paramTwo, string valueOneName, long valueOne, string valueTwoName, long valueTwo, string valueThreeName, long valueThree)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["category"] = category;
        parameters["paramOne"] = paramOne;
        parameters["paramTwo"] = paramTwo;
        // Named values are sent only when they have a name.
        if (!string.IsNullOrEmpty(valueOneName)) parameters[valueOneName] = valueOne;
        if (!string.IsNullOrEmpty(valueTwoName)) parameters[valueTwoName] = valueTwo;
        if (!string.IsNullOrEmpty(valueThreeName)) parameters[valueThreeName] = valueThree;
        FB.LogAppEvent(eventName, parameters);
    }
}
