// Stands in for the game's Unity scenes 0..7, which are not written: for each scene index it builds
// the blank placeholder objects that the scripts look up by name, with the
// components they take from them, wired as the inspector would wire them. Nothing more.
// The screen is 480x800 portrait: world x -2.4..2.4, y -4..4.
using UnityEngine;

public static class Scenes {

	public static void Register() {
		Player.AddScene("Splash", Splash);
		Player.AddScene("MainMenu", MainMenu);
		Player.AddScene("LevelSelection", LevelSelection);
		Player.AddScene("Office1", Office1Scene);
		Player.AddScene("Office2", Office2Scene);
		Player.AddScene("Office3", Office3Scene);
		Player.AddScene("Office4", Office4Scene);
		Player.AddScene("Office5", Office5Scene);
	}

	static GameObject Obj(string name, float x, float y, Transform parent = null) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Sprite(string name, float x, float y, float w = 0.4f, float h = 0.4f, Transform parent = null) {
		GameObject g = Obj(name, x, y, parent);
		tk2dSprite sprite = g.AddComponent<tk2dSprite>();
		sprite.size = new Vector2(w, h);
		sprite.Collection = new tk2dSpriteCollectionData(name);
		return g;
	}

	static void Names(GameObject g, params string[] spriteNames) {
		g.GetComponent<tk2dSprite>().Collection = new tk2dSpriteCollectionData(spriteNames);
	}

	static GameObject Button(string name, float x, float y, GameObject target, string message, float w = 0.4f, float h = 0.4f) {
		GameObject g = Sprite(name, x, y, w, h);
		tk2dButton button = g.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return g;
	}

	static GameObject Draggable(string name, float x, float y, Transform parent = null) {
		GameObject g = Sprite(name, x, y, 0.4f, 0.4f, parent);
		g.AddComponent<Drag>();
		return g;
	}

	static GameObject DialogButton(string name, float x, float y, int nameOfParent, Transform parent = null) {
		GameObject g = Sprite(name, x, y, 0.5f, 0.3f, parent);
		g.AddComponent<Dialogbtn>().nameOfParent = nameOfParent;
		return g;
	}

	static AudioSource Sound(string name) {
		return Obj(name, 0, 0).AddComponent<AudioSource>();
	}

	static ParticleSystem Particles(string name) {
		return Obj(name, 0, 0).AddComponent<ParticleSystem>();
	}

	static void Music() {
		GameObject music = Obj("bgSound", 0, 0);
		music.AddComponent<BgSoundController>();
		music.AddComponent<AudioSource>().playOnAwake = true;
	}

	static void Splash() {
		GameObject splash = Obj("splash", 0, 0);
		splash.AddComponent<Splash>();
		splash.AddComponent<LockInApps>();
		Music();
		AdsController ads = Obj("ads", 0, 0).AddComponent<AdsController>();
		ads.GoogleAnalytics = ads.gameObject.AddComponent<GoogleAnalyticsV3>();
		ads.CbAndLBIntstlScene = "Splash";
		ads.HeyzapAndAdmobScene = "MainMenu";
		ads.LeadboltAlertScene = "LevelSelection";
		TitleEffect title = Sprite("title", 0, 5, 3, 1).AddComponent<TitleEffect>();
		title.MOveTo = new Vector2(0, 1.5f);
		title.time = 1;
		title.rotation = 360;
		title.rotation_speed = 360;
		Sprite("sparkle", 1.2f, 2.2f, 0.2f, 0.2f).AddComponent<BlinkEffect>();
	}

	static void MainMenu() {
		GameObject menu = Obj("MainMenu", 0, 0);
		menu.AddComponent<MainMenu>();
		Music();
		Sprite("title", -5, 2.8f, 3, 0.8f);
		Sprite("title2", 5, 2.0f, 3, 0.6f);
		Names(Button("play", 0, -0.5f, menu, "onPlay", 1.2f, 0.6f), "play", "_0005_PAPER-BALL");
		Button("moreFun", 0, -1.5f, menu, "onMoreFun", 1.2f, 0.6f).AddComponent<ButtonEffect>();
		Obj("papperBallObj", 0, 0);
		GameObject rating = Sprite("RatingDialog", -0.1140528f, 8f, 3, 2);
		Button("later", 0.8f, 8.6f, menu, "onLater").transform.parent = rating.transform;
		Sprite("cloud", -3.5f, 3.6f, 1, 0.5f).AddComponent<CloudMovement>();
		Sprite("cloud2", -1.446528f, -1.844444f, 1, 0.5f).AddComponent<CloudEffect>();
		Sprite("football", 1.8f, -3.2f).AddComponent<footballEffect>();
	}

	static void LevelSelection() {
		Obj("selection", 0, 0).AddComponent<SelectionScene>();
		GameObject levels = Sprite("levels", 0, 0, 6, 1.2f);
		levels.AddComponent<Scroller>();
		for (int i = 1; i < 6; i++) DialogButton("level" + i, -2 + (i - 1), 0, i, levels.transform);
	}

	// What every office scene holds. Balls lie in rows at the top, the tools on the toolbox at the
	// bottom, the dirt spots in rows in the middle with the cloth's box around each.
	static GameObject Office<T>(string ball, int balls, int arrows, int spots, bool lockImage, bool spray) where T : MonoBehaviour {
		GameObject office = Obj("office", 0, 0);
		office.AddComponent<T>();
		if (lockImage) Sprite("lockImage", 0, 0, 2, 2);
		Sprite("toolbar", 0, -3.55f, 4.8f, 0.7f);
		Transform toolBox = Sprite("toolBox", typeof(T) == typeof(Office5) ? -0.02665539f : 0, -3.51f, 4.8f, 0.6f).transform;
		Particles("happyEnding");
		ParticleSystem stars = Particles("stars");
		Sound("starSound");
		Sound("item_trash");
		Sound("level_complete");
		Sprite("basket", -4.4f, -2.9f, 1.4f, 0.8f);
		Button("basketBtn", -2.0f, -3.6f, office, "onBasket");
		if (typeof(T) != typeof(Office5)) Sprite("succesDialog", -6, 0.5f, 3, 2);
		DialogButton("home", -1.2f, -5, 1);
		Sprite("fb", -0.4f, -5);
		DialogButton("restart", 0.4f, -5, 2);
		Sprite("capture", 1.2f, -5);
		Sprite("HintImage", -6.5f, 0, 3, 3);
		Button("hintButton", 2.1f, -2.7f, office, "onHint");
		for (int i = 1; i <= arrows; i++) Sprite("arrow" + i, -2.2f + 0.45f * (i - 1), 0.2f, 0.3f, 0.3f).AddComponent<ArrowEffect>();
		for (int i = 0; i < balls; i++) Draggable(ball + (i + 1), -2.1f + 0.55f * (i % 8), 3.6f - 0.5f * (i / 8));
		if (spray) {
			Particles("sprayParticle");
			Sound("Plant_Water_f");
			GameObject sprayTool = Draggable("spray", 0.8f, -3.6f, toolBox);
			Obj("sprayRect", 1.0f, -3.3f, sprayTool.transform);
			Sprite("sprayIndicator", -1.5f, 1.0f, 0.3f, 0.3f);
		}
		GameObject cloth = Sprite("cloth", 1.6f, -3.6f, 0.4f, 0.4f, toolBox);
		AudioSource rub = Sound("rub");
		for (int k = 0; k < spots; k++) {
			float x = -2.0f + k % 5, y = -0.6f - 0.8f * (k / 5);
			DragAlphaDEC clean = cloth.AddComponent<DragAlphaDEC>();
			clean.spr = Sprite("dirt" + (k + 1), x, y, 0.3f, 0.3f).GetComponent<tk2dSprite>();
			clean.minX = x - 0.25f;
			clean.maxX = x + 0.25f;
			clean.minY = y - 0.25f;
			clean.maxY = y + 0.25f;
			clean.targetObject = office;
			clean.actionName = "cleaningItemCallBack";
			clean.sound = rub;
			clean.stars = stars;
		}
		return office;
	}

	static void Office1Scene() {
		GameObject office = Office<Office1>("paperBall", 16, 10, 10, true, true);
		// Also the spray target: box x -2.34..-1.73, y 0.96..1.74.
		Names(Button("vase2", -2.0f, 1.35f, office, "onVase"), "vase2", "_0054_vase-green");
		Button("lampCover", -1.0f, 2.4f, office, "onLamp");
		Button("chair", 0, 2.4f, office, "onChair");
		Button("paperBucket", 1.0f, 2.4f, office, "onPaperBucket");
		Button("picture", 2.0f, 2.4f, office, "onPicture");
		// Their box: x 1.21..1.89, y 0.44..0.93.
		Draggable("glasses", 0.4f, 1.4f);
		Sprite("glassesCover", 1.55f, 0.7f).AddComponent<tk2dSpriteAnimator>();
		DhakanEffect lid = Sprite("lid", -1.0f, 1.35f).AddComponent<DhakanEffect>();
		lid.angle = 30;
		lid.speed = 60;
		lid.time = 0.5f;
		lid.postActionName = "";
	}

	static void Office2Scene() {
		GameObject office = Office<Office2>("paperBall", 8, 10, 11, false, true);
		Button("vase1", -2.0f, 2.4f, office, "onVase");
		Button("picture", -1.2f, 2.4f, office, "onPicture");
		Button("chair", 1.2f, 2.4f, office, "onChair");
		// The spray target: box x -0.49..0.40, y 0.08..0.88.
		Sprite("vase2", 0, 0.5f).AddComponent<tk2dSpriteAnimator>();
		// Their box: x -0.62..0.61, y 1.71..2.73.
		Draggable("books", 1.6f, 1.2f);
		dropFallingEffect drop = Sprite("drop", -2.0f, 1.0f, 0.1f, 0.1f).AddComponent<dropFallingEffect>();
		drop.initialx = -2.0f;
		drop.initialy = 1.0f;
		drop.finalx = -2.0f;
		drop.finaly = 0.4f;
		drop.time = 1;
	}

	static void Office3Scene() {
		GameObject office = Office<Office3>("paperBall", 8, 9, 7, true, true);
		Button("vase1", 0, 2.4f, office, "onVase1");
		Button("vase2", 0.7f, 2.4f, office, "onVase2");
		Button("watch", 1.4f, 2.4f, office, "onWatch");
		Button("recvr", 2.1f, 2.4f, office, "onPhone");
		// The spray target: box x -1.76..-0.95, y 1.50..2.43.
		Sprite("dummy", -1.35f, 1.95f);
		// Their box: x -0.53..0.33, y -0.28..0.48.
		Draggable("books", 1.6f, 1.2f);
	}

	static void Office4Scene() {
		Office<Office4>("paperBall", 14, 9, 5, true, true);
		// The spray target: box x 1.31..2.29, y 0.22..1.30.
		Sprite("dummy", 1.8f, 0.76f);
	}

	static void Office5Scene() {
		GameObject office = Office<Office5>("pickObject", 4, 0, 5, true, false);
		Office5 level = office.GetComponent<Office5>();
		Transform toolBox = GameObject.Find("toolBox").transform;
		Sound("item_complete");
		// The tip is picked by position: within a quarter of an item's size of its centre.
		GameObject tweezer = Draggable("tweezer", 0, -3.6f, toolBox);
		level.rectSpr = Sprite("rectSpr", 0, -3.25f, 0.1f, 0.1f, tweezer.transform).GetComponent<tk2dSprite>();
		for (int j = 1; j < 8; j++) Sprite("tweezerObj" + j, -2.1f + 0.7f * (j - 1), 2.6f);
		// Drop box: x -2.16..-0.21, y -3.52..-2.78.
		Sprite("tray", -4.64f, -3.0f, 1.6f, 0.6f);
		level.patchObj = Draggable("patchObj", -0.8f, -3.6f, toolBox);
		level.patch1 = Sprite("patch1", -0.75f, -0.39f, 0.3f, 0.3f);
		level.patch2 = Sprite("patch2", -0.82f, -1.23f, 0.3f, 0.3f);
		level.patch3 = Sprite("patch3", -0.02f, -0.8f, 0.3f, 0.3f);
		level.button = Button("button", 0.2f, 1.4f, office, "onButtons", 0.6f, 0.6f);
		Sprite("eyeBrrows", 0, 0.95f, 0.6f, 0.1f).AddComponent<tk2dSpriteAnimator>();
		Names(Sprite("expressions", 0, 0.6f), "expressions", "_0032_expression-3", "_0033_expression-2", "_0034_expression-1");
		Sprite("eyeLidL", -0.2f, 0.8f, 0.15f, 0.1f);
		Sprite("eyeLidR", 0.2f, 0.8f, 0.15f, 0.1f);
		GameObject dialog = Sprite("dressupDialog", 6, 0, 0.6f, 1.2f);
		dialog.AddComponent<DressupDialogScene>();
		DialogButton("colour0", 6, 0.35f, 0, dialog.transform);
		DialogButton("colour3", 6, 0, 3, dialog.transform);
		DialogButton("colour7", 6, -0.35f, 7, dialog.transform);
	}
}
