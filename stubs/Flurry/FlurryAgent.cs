// Stand-in for the analytics SDK: there is no analytics service here, so each event is recorded in Engine.analytics.
using UnityEngine;

public class FlurryAgent
{
	static readonly FlurryAgent instance = new FlurryAgent();

	public static FlurryAgent Instance { get { return instance; } }

	public void logEvent(string eventName) { Engine.analytics.Add(eventName); }
}
