// Stand-in for the Chartboost ads SDK: only what AdsHandler calls. No ad is fetched or shown; each
// call prints one line.
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) { Debug.Log("ads chartboost cacheInterstitial " + location); }

		public static void showInterstitial(CBLocation location) { Debug.Log("ads chartboost showInterstitial " + location); }
	}
}
