// Stand-in for the Heyzap ads SDK: only what AdsHandler calls. No ad is fetched or shown; each call
// prints one line.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Debug.Log("ads heyzap start " + publisherId); }
}

public static class HZInterstitialAd {
	public static void show(string tag) { Debug.Log("ads heyzap show " + tag); }
}
