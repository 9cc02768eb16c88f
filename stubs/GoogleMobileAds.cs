// Stand-in for the Google Mobile Ads (Admob) plug-in: only what AdsHandler calls. No ad is fetched or
// shown; each call prints one line.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		readonly string adUnitId;
		bool visible;

		/// <summary>
		/// The adSize and position arguments are ignored here, while the Google Mobile Ads plug-in
		/// uses them to size and place the banner.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("ads admob loadBanner " + adUnitId); }

		public void Show() {
			if (!visible) Debug.Log("ads admob showBanner " + adUnitId);
			visible = true;
		}

		public void Hide() {
			if (visible) Debug.Log("ads admob hideBanner " + adUnitId);
			visible = false;
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Debug.Log("ads admob loadInterstitial " + adUnitId); }

		public void Show() { Debug.Log("ads admob showInterstitial " + adUnitId); }

		public void Destroy() { Debug.Log("ads admob destroyInterstitial " + adUnitId); }
	}
}
