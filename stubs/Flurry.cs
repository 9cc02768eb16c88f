// Stand-in for the Flurry analytics SDK: only what AdsHandler calls. Nothing is sent; the call prints
// one line.
using UnityEngine;

public class FlurryAgent {
	public static FlurryAgent Instance { get; } = new FlurryAgent();

	public void onStartSession(string apiKey) { Debug.Log("analytics flurry startSession " + apiKey); }
}
