/*
 * Plays the office levels to their end through GameTest's helpers and checks unlockScene. Scenes 3
 * to 6 raise it by one when played at their own unlock value and leave it alone on a replay; scene
 * 7 does not raise it. Hints, flags cleared at level start, dirt spots and the basket are checked
 * too.
 */
using UnityEngine;
using Xunit;

public class OfficeTests : GameTest {

	[Fact]
	public void Scene3PlayedToItsEndRaisesUnlockOnlyOnceUnlockedAndNotOnAReplay() {
		LockedThenUnlocked(3, 1);
		for (int round = 1; round <= 2; round++) {
			Tap("vase2", "lampCover", "chair", "paperBucket", "picture");
			Drag("glasses", 1.55f, 0.7f);
			Spray(-2.0f, 1.35f);
			Rub(10);
			Basket();
			for (int i = 1; i <= 16; i++) Bin("paperBall" + i);
			Player.Wait(4);
			// Round 1 raises unlockScene from 1 to 2; round 2 replays with 2 stored and the value
			// stays 2, so one assertion serves both rounds.
			Assert.Equal(2, PlayerPrefs.GetInt("unlockScene"));
			Player.Load(3);
			Player.Wait(0.1f);
		}
	}

	[Fact]
	public void Scene4PlayedToItsEndRaisesUnlockButNotOnAReplayAndItsHomeButtonWaitsForTheDialog() {
		Level(4, 0);
		for (int round = 1; round <= 2; round++) {
			Tap("vase1", "picture", "chair");
			Spray(0, 0.5f);
			Drag("books", 0, 2.2f);
			Rub(11);
			Basket();
			for (int i = 1; i <= 8; i++) Bin("paperBall" + i);
			Player.Wait(4);
			Assert.Equal(1, PlayerPrefs.GetInt("unlockScene"));
			Player.Click("home");
			// Scene 4 is named Office2. Home pressed right after the end keeps the scene; three
			// seconds later it opens the menu.
			Assert.Equal("Office2", Scene);
			Player.Wait(3);
			Player.Click("home");
			Assert.Equal("MainMenu", Scene);
			Player.Load(4);
			Player.Wait(0.1f);
		}
	}

	[Fact]
	public void Scene5PlayedToItsEndRaisesUnlockButNotOnAReplayAndRestartOpensTheSelection() {
		LockedThenUnlocked(5, 2);
		for (int round = 1; round <= 2; round++) {
			Tap("vase1", "vase2", "watch", "recvr");
			Spray(-1.35f, 1.95f);
			Drag("books", -0.1f, 0.1f);
			Rub(7);
			Basket();
			for (int i = 1; i <= 8; i++) Bin("paperBall" + i);
			Player.Wait(7);
			Assert.Equal(3, PlayerPrefs.GetInt("unlockScene"));
			Player.Click("restart");
			Assert.Equal("LevelSelection", Scene);
			Player.Load(5);
			Player.Wait(0.1f);
		}
	}

	[Fact]
	public void Scene6OneBallShortDoesNotEndTheLastBallEndsItAndAReplayKeepsTheUnlock() {
		LockedThenUnlocked(6, 3);
		for (int round = 1; round <= 2; round++) {
			// The value is read each round, so thirteen of the fourteen balls leave it at 3 in
			// round 1 and at 4 in round 2.
			int unlock = PlayerPrefs.GetInt("unlockScene");
			Player.Log.Clear();
			Spray(1.8f, 0.76f);
			Rub(5);
			Basket();
			for (int i = 1; i <= 13; i++) Bin("paperBall" + i);
			Player.Wait(4);
			Assert.Equal(unlock, PlayerPrefs.GetInt("unlockScene"));
			Assert.Equal(0, Logged("sound level_complete"));
			// The last ball ends the level with one completion sound, and unlockScene is 4 in both
			// rounds.
			Bin("paperBall14");
			Player.Wait(4);
			Assert.Equal(1, Logged("sound level_complete"));
			Assert.Equal(4, PlayerPrefs.GetInt("unlockScene"));
			Player.Load(6);
			Player.Wait(0.1f);
		}
	}

	[Fact]
	public void Scene7PatchOpensTheDressUpDialogAndTheLevelEndsWithoutRaisingUnlock() {
		LockedThenUnlocked(7, 4);
		Rub(5);
		Drag("patchObj", -0.75f, -0.39f);
		Player.Wait(1);
		// Dropping the patch brings the dress-up dialog to x 1.7; colour0 tints patch1, and half a
		// second later the dialog has moved past 2.4.
		Assert.Equal(1.7f, At("dressupDialog").x, 2);
		Player.Click("colour0");
		Color color = Find("patch1").GetComponent<tk2dSprite>().color;
		Assert.Equal(238f / 255, color.r, 3);
		Assert.Equal(37f / 255, color.b, 3);
		Player.Wait(0.5f);
		Assert.True(At("dressupDialog").x > 2.4f);
		Drag("patchObj", -0.82f, -1.23f);
		Drag("patchObj", -0.02f, -0.8f);
		for (int j = 1; j <= 7; j++) Tweeze("tweezerObj" + j);
		Basket();
		for (int i = 1; i <= 4; i++) Bin("pickObject" + i);
		Player.Wait(4);
		Assert.Equal(1, Logged("sound level_complete"));
		// The level completes, yet unlockScene stays at 4.
		Assert.Equal(4, PlayerPrefs.GetInt("unlockScene"));
	}

	[Fact]
	public void ThreeHintsAtMostOneAtATimeThenTheHintButtonIsGone() {
		Level(4, 0);
		// The second tap comes while the first hint is showing and adds no hint. The image is back
		// at -6.5 afterwards, and the third hint removes the button.
		Tap("hintButton", "hintButton");
		Player.Wait(0.5f);
		Assert.True(At("HintImage").x > -6.5f);
		Player.Wait(3);
		Assert.Equal(-6.5f, At("HintImage").x);
		Tap("hintButton");
		Player.Wait(3.5f);
		Assert.NotNull(Find("hintButton"));
		Tap("hintButton");
		Player.Wait(3.5f);
		Assert.Null(Find("hintButton"));
	}

	[Fact]
	public void ALevelStartsWithNoSprayPatchOrDialogLeftAndBackLoadsTheLevelSelection() {
		// Every flag is set true before loading, so the assertion shows that level start clears
		// each one; Escape then goes to LevelSelection.
		GameManager.Instance.isSprayDone = GameManager.Instance.isPatch1 = GameManager.Instance.b_IsDialogClicked = GameManager.Instance.isDialogVisible = true;
		Level(4, 0);
		Assert.False(GameManager.Instance.isSprayDone || GameManager.Instance.isPatch1 || GameManager.Instance.b_IsDialogClicked || GameManager.Instance.isDialogVisible);
		Player.Key(KeyCode.Escape, 3);
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void DirtSpotCountsOnceAndOnlyInsideItsBoxAndTheClothReturns() {
		Level(4, 0);
		Vector3 cloth = At("cloth");
		Vector3 spot = At("dirt1");
		Player.Down("cloth");
		// A point 0.3 to the right of the spot is outside its box, so the spot stays opaque. On
		// the spot it fades below 0.01 with one star sound, and the cloth returns to its start.
		Player.Move(spot.x + 0.3f, spot.y);
		Player.Wait(4);
		Assert.Equal(1f, Find("dirt1").GetComponent<tk2dSprite>().color.a);
		Player.Move(spot.x, spot.y);
		Player.Wait(4);
		Player.Up();
		Player.Wait(1);
		Assert.True(Find("dirt1").GetComponent<tk2dSprite>().color.a < 0.01f);
		Assert.Equal(1, Logged("sound starSound"));
		Assert.Equal(cloth, At("cloth"));
		// Rubbing the spent spot again gives no second star sound.
		Player.Down("cloth");
		Player.Move(spot.x, spot.y);
		Player.Wait(4);
		Player.Up();
		Player.Wait(1);
		Assert.Equal(1, Logged("sound starSound"));
	}

	[Fact]
	public void BallCountsOnlyOnceTheBasketIsIn() {
		Level(4, 0);
		Vector3 start = At("paperBall1");
		// Before the basket is in, a dropped ball goes back to its start with no sound.
		// Afterwards, one drop plays the trash sound and the ball loses its Drag component.
		Bin("paperBall1");
		Player.Wait(1.5f);
		Assert.Equal(start, At("paperBall1"));
		Assert.Equal(0, Logged("sound item_trash"));
		Basket();
		Bin("paperBall1");
		Player.Wait(1.5f);
		Assert.Equal(1, Logged("sound item_trash"));
		Assert.Null(Find("paperBall1").GetComponent<Drag>());
	}
}
