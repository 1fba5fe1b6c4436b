// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3, EventHitBuilder): logs each call.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() => Engine.Log("[analytics] session started");
    public void LogScreen(string title) => Engine.Log("[analytics] screen " + title);
    /// <summary>
    /// Only logs; the real plug-in sends the event hit to Analytics.
    /// </summary>
    public void LogEvent(EventHitBuilder builder) => Engine.Log("[analytics] event " + builder.category + " / " + builder.action);
}

public class EventHitBuilder
{
    internal string category, action;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}
