/*
 * Plays the splash, menu and level-selection scenes and checks the launch counter and unlock flag
 * in PlayerPrefs, the music object kept across scenes, the menu buttons' log lines, the rating
 * dialog and the back key.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void LaunchCountsLocksOnFirstLaunchOnlyKeepsTheMusicAndOpensTheMenuAfterThreeSeconds() {
		Player.Load(0);
		GameObject music = Find("bgSound");
		// Waiting 2.9 s and then 0.2 s brackets three seconds: the scene is Splash just before and
		// MainMenu just after.
		Player.Wait(2.9f);
		Assert.Equal("Splash", Scene);
		Player.Wait(0.2f);
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
		Assert.True(PlayerPrefsX.GetBool("pfc_unlock_all"));
		Assert.Same(music, Find("bgSound"));
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Logged("sound bgSound"));

		// The second launch raises rating_dialog to 2 but leaves pfc_unlock_all false, so only the
		// first launch sets it.
		PlayerPrefsX.SetBool("pfc_unlock_all", false);
		Player.Reset();
		Player.Load(0);
		Player.Wait(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
		Assert.False(PlayerPrefsX.GetBool("pfc_unlock_all"));
	}

	[Fact]
	public void MoreFunOpensTheStorePageAndLogsItAndPlayOpensTheLevelSelection() {
		Launch();
		Player.Click("moreFun");
		Assert.Equal(1, Logged("open https://play.google.com/store/apps/developer?id=Sample+Games"));
		Assert.Equal(1, Logged("analytics event ButtonTap More Fun"));
		Assert.Equal("MainMenu", Scene);
		Player.Click("play");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void RatingDialogComesOnEveryThirdLaunchAndLaterTakesItAwayForTheRun() {
		GameManager.Instance.onceLaterPressed = false;
		PlayerPrefs.SetInt("rating_dialog", 3);
		Launch();
		Player.Wait(2.5f);
		// With the counter at 3 before launch, the dialog stays above the screen; at 2 it comes
		// down to about -0.29.
		Assert.True(At("RatingDialog").y > 4);

		PlayerPrefs.SetInt("rating_dialog", 2);
		Player.Reset();
		Launch();
		Player.Wait(2.5f);
		Assert.Equal(-0.29f, At("RatingDialog").y, 2);
		// After later, the dialog goes back up and stays up when scene 1 loads in the same run.
		Player.Click("later");
		Player.Wait(1);
		Assert.True(At("RatingDialog").y > 4);
		Player.Load(1);
		Player.Wait(2.5f);
		Assert.True(At("RatingDialog").y > 4);
	}

	[Fact]
	public void BackOnTheMenuAsksOnceWhileHeldAndConfirmQuits() {
		Launch();
		Player.Key(KeyCode.Escape, 3);
		Assert.Equal(1, Logged("alert Are you sure you want to exit ?"));
		Assert.False(Player.Quit);
		// Quit is set only once the alert is confirmed.
		Player.Confirm();
		Assert.True(Player.Quit);
	}

	[Fact]
	public void EachLevelButtonLoadsItsSceneAndBackGoesToTheMenuWithoutTheMusic() {
		Launch();
		// level1 opens Office2 and level2 opens Office1; the rest match their number.
		string[] scenes = { "Office2", "Office1", "Office3", "Office4", "Office5" };
		for (int i = 1; i <= 5; i++) {
			Player.Load(2);
			Player.Wait(0.1f);
			Player.Click("level" + i);
			Assert.Equal(scenes[i - 1], Scene);
		}
		GameObject music = Find("bgSound");
		Player.Load(2);
		Player.Wait(0.1f);
		Player.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Scene);
		// The music found in the levels is gone once Escape returns to the menu.
		Assert.True(music == null);
	}
}
