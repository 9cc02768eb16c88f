/*
 * Holds ad-network and analytics ids in a scene component and hands them to a process-wide
 * singleton that starts each SDK and shows its ads. AdsController.Start runs on every scene load
 * that has the component. It copies the inspector ids into AdsHandler.Instance, initializes the
 * networks only on the first load, then shows ads according to which configured scene is loading.
 * Its static methods let other scripts trigger the same ads by hand, and they flip the same flags
 * stored on the singleton, so scene-driven and manual calls share one rotation. AdsHandler picks
 * iOS or Android ids by platform and reaches Leadbolt through a native Android object.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsController : MonoBehaviour
{
		/// <summary>
		/// Each name is compared with Application.loadedLevelName in Start and selects which ad
		/// rotation runs when that scene loads. They must be set in the inspector, since an empty
		/// name only logs an error and Start carries on.
		/// </summary>
		public string HeyzapAndAdmobScene = string.Empty;
		public string CbAndLBIntstlScene  = string.Empty;
		public string LeadboltAlertScene  = string.Empty;

		/// <summary>
		/// Handed to the singleton only on the first Start, so on later scene loads this reference
		/// is not used.
		/// </summary>
		public GoogleAnalyticsV3 GoogleAnalytics;

		/// <summary>
		/// For the Admob and Flurry ids, the IP variant is used when running on iPhone and the GP
		/// variant on any other platform, the editor included.
		/// </summary>
		public string IPAdmobBanner = "YOUR_IOS_ADMOB_BANNER_ID";	//I-Phone Id
		public string IPAdmobIntstl = "YOUR_IOS_ADMOB_INTERSTITIAL_ID";	//I-Phone Id
		
		public string IPCbAppId = "YOUR_IOS_CHARTBOOST_APP_ID";		//I-Phone Id
		public string IPCbSigId = "YOUR_IOS_CHARTBOOST_APP_SIGNATURE";		//I-Phone Id
	
		public string IPLbAlert = "YOUR_IOS_LEADBOLT_ALERT_ID";		//I-Phone Id
		public string IPLbIntstl = "YOUR_IOS_LEADBOLT_INTERSTITIAL_ID";		//I-Phone Id

		public string IPFlurry = "YOUR_IOS_FLURRY_API_KEY";

		public string GPAdmobBanner = "YOUR_ANDROID_ADMOB_BANNER_ID";		//GP Id
		public string GPAdmobIntstl = "YOUR_ANDROID_ADMOB_INTERSTITIAL_ID";		//GP Id
		
		public string GPCbAppId = "YOUR_ANDROID_CHARTBOOST_APP_ID";		//GP Id
		public string GPCbAppSig = "YOUR_ANDROID_CHARTBOOST_APP_SIGNATURE";		//GP Id
		
		public string GPLbAlert = "YOUR_ANDROID_LEADBOLT_ALERT_ID";		//GP Id
		public string GPLbIntstl = "YOUR_ANDROID_LEADBOLT_INTERSTITIAL_ID";		//GP Id

		public string GPFlurry = "YOUR_ANDROID_FLURRY_API_KEY";
		public string HeyzapPubId = "YOUR_HEYZAP_PUBLISHER_ID";
		
		/// <summary>
		/// The ids are copied before InitializeAds because each initializer reads them from the
		/// singleton. The analytics reference must be set before it too, because InitializeAds
		/// starts the analytics session.
		/// </summary>
		void Start () //================== ASSIGN ID'S FOR RESPECTIVE PLATFORMS******

				//========== IDS REFRESHING AT EACH SCENE RELOADING************
		{
				if (CbAndLBIntstlScene == string.Empty || HeyzapAndAdmobScene == string.Empty || LeadboltAlertScene == string.Empty){
						Debug.LogError("Please add scene names in ads object inspecter view ******");
				}
			
				AdsHandler.Instance.lcHeyzapAndAdmobScene = HeyzapAndAdmobScene;
				AdsHandler.Instance.lcCbAndLBIntstlScene = CbAndLBIntstlScene;
				AdsHandler.Instance.lcLeadboltAlertScene = LeadboltAlertScene;
	
				AdsHandler.Instance.lcIPAdmobBanner = IPAdmobBanner;
				AdsHandler.Instance.lcIPAdmobIntstl = IPAdmobIntstl;
				AdsHandler.Instance.lcIPCbAppId = IPCbAppId;
				AdsHandler.Instance.lcIPCbSigId = IPCbSigId;
				AdsHandler.Instance.lcIPLbAlert = IPLbAlert;
				AdsHandler.Instance.lcIPLbIntstl = IPLbIntstl;
				AdsHandler.Instance.lcIPFlurry = IPFlurry;
				
				AdsHandler.Instance.lcGPAdmobBanner = GPAdmobBanner;
				AdsHandler.Instance.lcGPAdmobIntstl = GPAdmobIntstl;
				AdsHandler.Instance.lcGPCbAppId = GPCbAppId;
				AdsHandler.Instance.lcGPCbAppSig = GPCbAppSig;
				AdsHandler.Instance.lcGPLbAlert = GPLbAlert;
				AdsHandler.Instance.lcGPLbIntstl = GPLbIntstl;
				AdsHandler.Instance.lcGPFlurry = GPFlurry;
                AdsHandler.Instance.lcHeyzapPubId = HeyzapPubId;
				
		// The singleton outlives scene loads, so this flag keeps InitializeAds to one run per
		// process even though Start runs again in each scene.
		if (AdsHandler.Instance.FirstTimeFlag == false) { 
				AdsHandler.Instance.lcGoogleAnalytics = GoogleAnalytics;
					
				AdsHandler.Instance.InitializeAds ();			//Initialise the Ads First Time
				AdsHandler.Instance.FirstTimeFlag = true;		//Update Flag to true But JUST FOR ONE TIME
		}
		
				// Three-step cycle on the shared flags, both starting false. The first load only
				// sets FirstSceneAdsFlag, the second shows Leadbolt and sets the shuffle, and the
				// third shows Chartboost and clears both, so the fourth load starts over with no
				// ad. If two scene names are equal, only this first matching branch runs.
				if (Application.loadedLevelName == CbAndLBIntstlScene) {		//================================= Show Ads 1 st scene...
					 if(AdsHandler.Instance.FirstSceneAdsFlag) {
								if (!AdsHandler.Instance.FirstSceneAdsShuffle) {
										AdsHandler.Instance.ShowLeadboltInterstitial ();
										AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
								} else {
										AdsHandler.Instance.ShowChartboost ();
										AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
										AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
								}
						} else {
								AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
						}
				}
				//================================= Show Ads 2nd scene...	
				else if (Application.loadedLevelName == HeyzapAndAdmobScene) {
						if (AdsHandler.Instance.LastSceneAdsFlag) {
								if (!AdsHandler.Instance.LastSceneAdsShuffle) {
										// The Admob interstitial is loaded on this visit and shown
										// on the next one in the else branch, which gives it time
										// to load. The cycle is no ad, Heyzap, then Admob
										// interstitial.
										AdsHandler.Instance.InitializeAdmobInterstitial ();
										AdsHandler.Instance.ShowHeyzap ();
										AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
								} else {
										AdsHandler.Instance.ShowAdmobInterstitial ();
										AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
										AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
								}
						} else {
								AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
						}
				}
				//================================= Show Ad 3 rd scene...	
				else if (Application.loadedLevelName == LeadboltAlertScene) {
						// Shows the alert on every load of this scene; off Android the call
						// returns without doing anything.
						AdsHandler.Instance.ShowLeadboltAlert ();
				}
		}
		//================================================
		//... This will be called first scene
		public static void showChartboostAndLeadboltManually ()
		{
				// Same three-step cycle as the first-scene branch of Start on the same flags, so
				// calling this also moves the scene-driven rotation along.
				if (AdsHandler.Instance.FirstSceneAdsFlag) {
						if (!AdsHandler.Instance.FirstSceneAdsShuffle) {
								AdsHandler.Instance.ShowLeadboltInterstitial ();
								AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
						} else {
								AdsHandler.Instance.ShowChartboost ();
								AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
								AdsHandler.Instance.FirstSceneAdsShuffle = !AdsHandler.Instance.FirstSceneAdsShuffle;
						}
				} else {
						AdsHandler.Instance.FirstSceneAdsFlag = !AdsHandler.Instance.FirstSceneAdsFlag;
				}
		}
		
		//################################################
		//... This will be called only to show Heyzap 
		public static void ShowHeyzapManually ()
		{
				// HeyzapAdsFlag starts false, so the first call only flips it and Heyzap shows on
				// the second call, the fourth and so on. After each Heyzap ad a fresh Admob
				// interstitial is loaded for a later ShowAdmobManually.
				if (AdsHandler.Instance.HeyzapAdsFlag) {
						Debug.Log ("SHOW HEYZAP ********");
						AdsHandler.Instance.ShowHeyzap ();
						AdsHandler.Instance.InitializeAdmobInterstitial ();
						AdsHandler.Instance.HeyzapAdsFlag = !AdsHandler.Instance.HeyzapAdsFlag;
				} else {
						AdsHandler.Instance.HeyzapAdsFlag = !AdsHandler.Instance.HeyzapAdsFlag;
				}
		}
		//................. This is to Display Admob Interstitial....
		public static void ShowAdmobManually ()
		{
				// AdmobAdsFlag starts true, so the first call shows the interstitial loaded by
				// InitializeAds. After that, calls alternate between loading a new one and showing
				// it.
				if (AdsHandler.Instance.AdmobAdsFlag) {
						Debug.Log ("SHOW ADMOB INTERSTITIAL ********");
						AdsHandler.Instance.ShowAdmobInterstitial ();
						AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
				} else {
						AdsHandler.Instance.InitializeAdmobInterstitial ();
						AdsHandler.Instance.AdmobAdsFlag = !AdsHandler.Instance.AdmobAdsFlag;
				}
		}
		
		//#####################################################################
				//----- This will be be called manually....

		public static void ShowChartboostManually ()
		{
				// Shows the interstitial cached by InitializeChartboost, with no flag or rotation
				// involved.
				Debug.Log ("SHOW CHARTBOOST INTERSTITIAL ********");
				AdsHandler.Instance.ShowChartboost ();
		}

		/// <summary>
		/// Second-scene cycle from Start, sharing LastSceneAdsFlag and LastSceneAdsShuffle with it,
		/// so either caller advances the other.
		/// </summary>
		public static void showAdmobAndHeyzapManually ()
		{
				//... This will be called second scene...
				if (AdsHandler.Instance.LastSceneAdsFlag) {
						if (!AdsHandler.Instance.LastSceneAdsShuffle) {
								AdsHandler.Instance.InitializeAdmobInterstitial ();
								AdsHandler.Instance.ShowHeyzap ();
								AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
						} else {
								AdsHandler.Instance.ShowAdmobInterstitial ();
								AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
								AdsHandler.Instance.LastSceneAdsShuffle = !AdsHandler.Instance.LastSceneAdsShuffle;
						}
				} else {
						AdsHandler.Instance.LastSceneAdsFlag = !AdsHandler.Instance.LastSceneAdsFlag;
				}

		}
		//..... this is to show Leadbolt alert manually....
		public static void showLeadboltAlertManually ()
		{
				AdsHandler.Instance.ShowLeadboltAlert ();
		}
}



/// <summary>
/// Plain class rather than a component. Its state lives in one static instance that survives scene
/// loads, and its fields are public so AdsController can set and flip them.
/// </summary>
public class AdsHandler
{
		private static AdsHandler instance;
		public int ShowAdCounter = 0;

		//***********************************
		public bool FirstTimeFlag = false;
		public string lcHeyzapAndAdmobScene;
		public string lcCbAndLBIntstlScene;
		public string lcLeadboltAlertScene;
	
		//---------Input Admob banner id of ad..................
		public string lcIPAdmobBanner;
		public string lcIPAdmobIntstl;
		//...........chartboost id sign...
		public string lcIPCbAppId;
		public string lcIPCbSigId;
		//..... leadbolt advertisement..
		public string lcIPLbAlert;
		public string lcIPLbIntstl;

		public string lcIPFlurry;
		
		//---------Input Admob banner id of ad..................
		public string lcGPAdmobBanner;		//GP Id
		public string lcGPAdmobIntstl;	//GP Id
		//...........chartboost id sign...
		public string lcGPCbAppId;		//GP Id
		public string lcGPCbAppSig;		//GP Id
		//..... leadbolt advertisement..
		public string lcGPLbAlert;		//GP Id
		public string lcGPLbIntstl;		//GP Id
		
		public string lcGPFlurry;
        public string lcHeyzapPubId;
		
		public GoogleAnalyticsV3 lcGoogleAnalytics;
		//**********************************
				//--------------------For Ads Showing Alternativly....
		public bool FirstSceneAdsShuffle = false;
		/// <summary>
		/// Shuffle picks which of the two networks comes next, and Flag makes every third step pass
		/// without an ad; see AdsController.Start.
		/// </summary>
		public bool FirstSceneAdsFlag = false;
	
		public bool LastSceneAdsShuffle = false;
		public bool LastSceneAdsFlag = false;
	
		/// <summary>
		/// Different starting values: Heyzap skips its first manual call, while Admob shows on its
		/// first one.
		/// </summary>
		public bool HeyzapAdsFlag = false;
		public bool AdmobAdsFlag = true;
//************** Banner************

    
	    private BannerView banner;
        public InterstitialAd interstitial;
		//******************Admob interstitial.....
	
		//******************Natve FUnctions=======
		public AndroidJavaClass adTest;
		/// <summary>
		/// obj holds the native singleton read from a static field and is the object every native
		/// call goes through. _adTestObj keeps what the static instance call returned.
		/// </summary>
		public AndroidJavaObject _adTestObj;
		public AndroidJavaObject obj;
		//===============================================

		private AdsHandler ()
		{
				//..... private
		}
		
		/// <summary>
		/// Created on first access and kept in the static field, so every script reads and writes
		/// the same ids and flags.
		/// </summary>
		public static AdsHandler Instance {
				get {
						if (instance == null) {
								instance = new AdsHandler ();
						}
						return instance;
				}
		}
	
		void Start ()
		{
	
		}
	
		void Update ()
		{
	
		}
	
		#region Initialize Ads
	
		/// <summary>
		/// Each initializer reads ids that AdsController.Start has already copied in. The native
		/// object is loaded here on Android, and each later native call loads it again.
		/// </summary>
		public void InitializeAds ()
		{
				InitializeHeyzap ();
				InitializeChartboost ();
				InitializeAdmobBanner ();
				InitializeAdmobInterstitial ();
				InitializeFlurry ();
				if (Application.platform == RuntimePlatform.Android) loadAndroidNative ();
				StartGoogleAnalyticSession ();
		}

		#endregion
	
		void InitializeHeyzap ()
		{
				// Starts Heyzap with the publisher id and no extra options; ShowHeyzap then shows
				// its default placement.
				HeyzapAds.start (lcHeyzapPubId, HeyzapAds.FLAG_NO_OPTIONS);
		}
	
		public void ShowHeyzap ()
		{
				HZInterstitialAd.show ("default");
		}
	
		//********************CHARTBOOST************************
	
		void InitializeChartboost ()
		{
				// Caches one interstitial at the default location so ShowChartboost has one ready.
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		}
	
		public void ShowChartboost ()
		{
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		}
	
		//**************ADMOB**********************
	
		public void InitializeAdmobBanner ()
		{
		
				// The banner is created, loaded and hidden at once; it only appears after
				// VisibleAdmob. An iPhone build uses the iOS Admob ids, any other the Android ones.
				banner = new BannerView (Application.platform == RuntimePlatform.IPhonePlayer ? lcIPAdmobBanner : lcGPAdmobBanner, AdSize.Banner, AdPosition.Top);
				banner.LoadAd (createAdRequest ());
				banner.Hide();
             	
		}
	
		public void InitializeAdmobInterstitial ()
		{
				// Each call replaces the previous InterstitialAd, so a show before this load
				// finishes has nothing ready to display. The replaced one is destroyed first.
				if (interstitial != null) interstitial.Destroy ();
				interstitial = new InterstitialAd (Application.platform == RuntimePlatform.IPhonePlayer ? lcIPAdmobIntstl : lcGPAdmobIntstl);
				interstitial.LoadAd (createAdRequest ());
		}
		
		public void ShowAdmobInterstitial ()
		{
				interstitial.Show ();
		}
 
		private AdRequest createAdRequest ()
		{
				// An empty request with no targeting or test devices, built fresh for each load.
				return new AdRequest.Builder()
						.Build ();
		}

		public void VisibleAdmob ()
		{
				// Shows or hides the single banner that InitializeAdmobBanner created at the top
				// of the screen.
				banner.Show ();
        }

		public void HideAdmob ()
		{
				banner.Hide ();
        }
		
		
		//****************FLURRY*********************
	
		void InitializeFlurry ()
		{
				// Starts the Flurry session with the key for the current platform; any platform
				// other than iPhone uses the Android key.
				FlurryAgent.Instance.onStartSession (Application.platform == RuntimePlatform.IPhonePlayer ? lcIPFlurry : lcGPFlurry);
		}
		//****************CalL Native Android Functions**********

		public void ShowLeadboltAlert ()
		{
				// The Java object is looked up again before each native call, so obj is always set
				// when Call runs. The native calls run on Android only.
				if (Application.platform != RuntimePlatform.Android) return;
				loadAndroidNative ();
				obj.Call ("showAlert",lcGPLbAlert);
		}
		
		public void ShowLeadboltInterstitial ()
		{
				// Same pattern as ShowLeadboltAlert, but passes the Leadbolt interstitial id.
				if (Application.platform != RuntimePlatform.Android) return;
				loadAndroidNative ();
				obj.Call ("showLeadBoltInterstitial",lcGPLbIntstl);
		}
		
		public void CheckInstalledApp (string AppPackage)
		{
				// Passes a package name to the native CheckInstalledApp; no result is returned to
				// this method.
				if (Application.platform != RuntimePlatform.Android) return;
				loadAndroidNative ();
				obj.Call ("CheckInstalledApp",AppPackage);
		}
		
		public void loadAndroidNative ()
		{
				Debug.Log("LOAD ECLIPSE JAR FILE");
				// Each call builds a new class wrapper, calls the static instance method, then
				// reads the static _instance field. obj comes from that field, not from the
				// method's return value.
				adTest = new AndroidJavaClass ("com.plum.androidlib.AdsClass"); //AjavaClass
				_adTestObj = adTest.CallStatic<AndroidJavaObject> ("instance"); 
				obj = adTest.GetStatic<AndroidJavaObject> ("_instance");
		}
		
		
		//############################# Google analytics #################################################
		public void StartGoogleAnalyticSession ()
		{
				lcGoogleAnalytics.StartSession ();
		}
		public void EndGoogleAnalyticSession ()
		{
				lcGoogleAnalytics.Dispose ();
		}
		public void LogScreenGoogleAnalytic (string screenName)
		{
				// Logs a screen view, then sets the screen name on the tracker so later hits carry
				// it too.
				lcGoogleAnalytics.LogScreen (screenName);
				lcGoogleAnalytics.SetOnTracker (Fields.SCREEN_NAME, screenName);
		}
		public void LogEventGoogleAnalytic (string eventName)
		{
				// Every event goes under the fixed category ButtonTap with the given name as its
				// action; for example, the menu logs More Fun.
				lcGoogleAnalytics.LogEvent (new EventHitBuilder ()
						.SetEventCategory ("ButtonTap")
						.SetEventAction (eventName)
						);
		}
		
		//#########################================== More apps store links #####################################
		
        public void LoadPlumMoreFun()
		{
			// Each of these two methods opens a fixed store developer page; the menu's More Fun
			// handler uses the second one.
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
		
		public void LoadZalvozoMoreFun()
		{
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
		}
	
}
