using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world and empty PlayerPrefs, and plays the scenes as the player does.
public abstract class GameTest {
	static GameTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "office-tests-playerprefs.txt"));
		Scenes.Register();
	}

	protected GameTest() {
		Player.Reset();
		PlayerPrefs.DeleteAll();
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static Vector3 At(string name) { return Find(name).transform.position; }

	protected static int Logged(string line) { return Player.Log.Count(l => l == line); }

	// Scene 0 as the program starts it, on to the menu; the first launch starts the ad networks.
	protected static void Launch() {
		Player.Load(0);
		Player.Wait(3.1f);
	}

	protected static void Level(int scene, int unlockScene) {
		Launch();
		PlayerPrefs.SetInt("unlockScene", unlockScene);
		Player.Load(scene);
		Player.Wait(0.1f);
		Player.Log.Clear();
	}

	// Below its unlock value a level hides its tools and ignores taps; at it the level is loaded again.
	protected static void LockedThenUnlocked(int scene, int unlockScene) {
		Level(scene, unlockScene - 1);
		Assert.Null(Find("toolBox"));
		Assert.NotNull(Find("lockImage"));
		Player.Click("basketBtn");
		Player.Wait(1);
		Assert.NotNull(Find("basketBtn").GetComponent<tk2dButton>());
		Assert.Equal(-4.4f, At("basket").x);
		PlayerPrefs.SetInt("unlockScene", unlockScene);
		Player.Load(scene);
		Player.Wait(0.1f);
	}

	protected static void Tap(params string[] names) {
		foreach (string name in names) Player.Click(name);
	}

	// Pressed on its centre, moved one frame, released.
	protected static void Drag(string name, float x, float y) {
		Player.Down(name);
		Player.Move(x, y);
		Player.Up();
	}

	// Holds the tool's tip (a child) on the point; gives the tip's offset from the tool.
	static Vector3 Hold(string tool, string tip, float x, float y) {
		Vector3 offset = At(tip) - At(tool);
		Player.Down(tool);
		Player.Move(x - offset.x, y - offset.y);
		return offset;
	}

	protected static void Spray(float x, float y) {
		Hold("spray", "sprayRect", x, y);
		Player.Wait(2);
		Player.Up();
	}

	protected static void Rub(int spots) {
		Player.Down("cloth");
		for (int k = 1; k <= spots; k++) {
			Vector3 spot = At("dirt" + k);
			Player.Move(spot.x, spot.y);
			Player.Wait(3.5f);
		}
		Player.Up();
	}

	// Picks the item with the tweezer's tip and drops it on the tray.
	protected static void Tweeze(string item) {
		Vector3 at = At(item);
		Vector3 offset = Hold("tweezer", "rectSpr", at.x, at.y);
		Player.Move(-1.2f - offset.x, -3.1f - offset.y);
		Player.Up();
		Player.Wait(0.4f);
	}

	protected static void Basket() {
		Player.Click("basketBtn");
		Player.Wait(1.2f);
	}

	protected static void Bin(string ball) {
		Drag(ball, -1.5f, -2.9f);
	}
}
