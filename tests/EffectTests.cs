/*
 * Runs scenes on the simulated clock and checks the game's helper effects: decorations that move,
 * rotate, scale and blink, the lid's delayed message, the order in which ads are shown, the
 * design-screen mapping, the palette and saved flags. Each check reads positions, colours,
 * PlayerPrefs or the log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest {

	[Fact]
	public void DecorationsMoveRotateScaleAndBlinkAndTheLidSendsItsMessageWhenItsSwingEnds() {
		Player.Load(0);
		// Just over a second on scene 0 should bring the title to y 1.5, compared to two decimal
		// places.
		Player.Wait(1.05f);
		Assert.Equal(1.5f, At("title").y, 2);
		tk2dSprite sparkle = Find("sparkle").GetComponent<tk2dSprite>();
		bool hidden = false, shown = false;
		// Within 180 frames the sparkle must reach alpha 0 at some frame and alpha 1 at some
		// frame; their order is not checked.
		for (int i = 0; i < 180; i++) {
			Player.Frame();
			hidden |= sparkle.color.a == 0;
			shown |= sparkle.color.a == 1;
		}
		Assert.True(hidden && shown);

		Player.Load(1);
		Player.Wait(1);
		Assert.True(At("cloud").x > -3.5f);
		Assert.True(At("cloud2").y > -1.8f);
		// These only check that each decoration has left its start after one second, not where it
		// ends.
		Assert.NotEqual(5f, Find("moreFun").transform.eulerAngles.z);
		Assert.True(Find("football").transform.eulerAngles.z < -500);

		DhakanEffect lid = new GameObject("lid").AddComponent<DhakanEffect>();
		lid.angle = 30;
		lid.speed = 60;
		lid.time = 0.5f;
		lid.targetObject = Find("MainMenu");
		lid.postActionName = "onPlay";
		// With time 0.5 the scene is still MainMenu at 0.45 s and LevelSelection by 0.55 s, so the
		// message waits out the swing.
		Player.Wait(0.45f);
		Assert.Equal("MainMenu", Scene);
		Player.Wait(0.1f);
		Assert.Equal("LevelSelection", Scene);

		Player.Load(4);
		Player.Wait(0.4f);
		Assert.True(Find("arrow1").transform.localScale.x < 0.99f);
		Assert.True(At("drop").y < 1.0f);
	}

	/// <summary>
	/// Gives the second word of the last ad line the call wrote, or "-" if it wrote none. A line
	/// counts when it starts with "ads" and contains "show", or starts with "native show"; a line
	/// "native showX" yields "showX".
	/// </summary>
	static string Shown(Action call) {
		Player.Log.Clear();
		call();
		string ad = Player.Log.LastOrDefault(l => l.StartsWith("ads") && l.Contains("show") || l.StartsWith("native show"));
		return ad == null ? "-" : ad.Split(' ')[1];
	}

	[Fact]
	public void AdsAlternateAsTheControllerCycles() {
		Launch();
		AdsHandler ads = AdsHandler.Instance;
		ads.FirstSceneAdsFlag = false;
		ads.FirstSceneAdsShuffle = false;
		// With the first-scene flags cleared, the cycle repeats every three calls: no ad, then one
		// ad, then another.
		Assert.Equal(new[] { "-", "showLeadBoltInterstitial", "chartboost", "-", "showLeadBoltInterstitial" },
			Enumerable.Range(0, 5).Select(i => Shown(AdsController.showChartboostAndLeadboltManually)));
		ads.LastSceneAdsFlag = false;
		ads.LastSceneAdsShuffle = false;
		Assert.Equal(new[] { "-", "heyzap", "admob", "-", "heyzap" },
			Enumerable.Range(0, 5).Select(i => Shown(AdsController.showAdmobAndHeyzapManually)));
		ads.HeyzapAdsFlag = false;
		Assert.Equal(new[] { "-", "heyzap", "-", "heyzap" }, Enumerable.Range(0, 4).Select(i => Shown(AdsController.ShowHeyzapManually)));
		ads.AdmobAdsFlag = true;
		Assert.Equal(new[] { "admob", "-", "admob" }, Enumerable.Range(0, 3).Select(i => Shown(AdsController.ShowAdmobManually)));

		ads.FirstSceneAdsFlag = false;
		ads.FirstSceneAdsShuffle = false;
		// Loading scene 0 and running one frame goes through the same three-step cycle.
		Assert.Equal(new[] { "-", "showLeadBoltInterstitial", "chartboost" }, Enumerable.Range(0, 3).Select(i => Shown(() => {
			Player.Load(0);
			Player.Frame();
		})));

		// An iPhone build starts the networks with the iOS ids and makes no native Android call.
		Player.Reset();
		Application.platform = RuntimePlatform.IPhonePlayer;
		ads.FirstTimeFlag = false;
		Player.Load(0);
		Player.Frame();
		Player.Load(4);
		Player.Frame();
		Assert.Equal(1, Logged("ads admob loadBanner YOUR_IOS_ADMOB_BANNER_ID"));
		Assert.Equal(1, Logged("ads admob loadInterstitial YOUR_IOS_ADMOB_INTERSTITIAL_ID"));
		Assert.Equal(0, Logged("LOAD ECLIPSE JAR FILE"));
	}

	[Fact]
	public void UtilsMapTheDesignScreenPaintThePaletteAndUnlockAndBoolsKeepTheirDefaults() {
		Assert.Equal(240f, Utils.getX(240));
		Assert.Equal(400f, Utils.getY(400));
		// 240 and 400 map to themselves, and each perc form agrees with its get form.
		Assert.Equal(Utils.getX(123), Utils.percX(123));
		Assert.Equal(Utils.getY(77), Utils.percY(77));

		tk2dSprite sprite = new GameObject("paint").AddComponent<tk2dSprite>();
		Utils.setSpriteColor(sprite, 14);
		Assert.Equal(new Color(140f / 255, 48f / 255, 53f / 255, 1), sprite.color);
		// Index 15 paints the same colour as index 14.
		Utils.setSpriteColor(sprite, 15);
		Assert.Equal(new Color(140f / 255, 48f / 255, 53f / 255, 1), sprite.color);

		// Before any write, GetBool returns the given default, or false when no default is given.
		Assert.True(PlayerPrefsX.GetBool("CHECK_FUN_12_LOCKED", true));
		Assert.False(PlayerPrefsX.GetBool("CHECK_FUN_12_LOCKED"));
		PlayerPrefsX.SetBool("CHECK_FUN_12_LOCKED", true);
		PlayerPrefsX.SetBool("pfc_unlock_sticks", true);
		Utils.unlockAll();
		// unlockAll stores false for both flags, because the true default is no longer returned,
		// and it also writes a key that was never set.
		Assert.False(PlayerPrefsX.GetBool("CHECK_FUN_12_LOCKED", true));
		Assert.False(PlayerPrefsX.GetBool("pfc_unlock_sticks", true));
		Assert.True(PlayerPrefs.HasKey("CHECK_TOPPINGS_12_LOCKED"));
	}
}
