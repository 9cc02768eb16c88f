// Stand-in for the Google Analytics V3 plug-in: only what AdsHandler calls. Nothing is sent; each call
// prints one line.
using UnityEngine;

public enum Fields { SCREEN_NAME }

public class EventHitBuilder {
	internal string category, action;

	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }

	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}

// A component, set on AdsController in the scene.
public class GoogleAnalyticsV3 : MonoBehaviour {
	public void StartSession() { Debug.Log("analytics startSession"); }

	public void Dispose() { Debug.Log("analytics dispose"); }

	public void LogScreen(string title) { Debug.Log("analytics screen " + title); }

	public void SetOnTracker(Fields fieldName, object value) { Debug.Log("analytics set " + fieldName + " " + value); }

	public void LogEvent(EventHitBuilder builder) { Debug.Log("analytics event " + builder.category + " " + builder.action); }
}
