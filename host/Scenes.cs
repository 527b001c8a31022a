// The game's scenes, built in code as Unity's scene files would hold them: objects named after
// the fields that hold them, wired as the scripts read them.
using System;
using UnityEngine;

public static class Scenes
{
	public static void register ()
	{
		// Engine.load runs a builder with waking held off. Fields set after AddComponent are
		// therefore in place before any script's Awake or OnEnable runs.
		Engine.registerScene ("SplashScene", splash);
		Engine.registerScene ("MainMenuScene", mainMenu);
		Engine.registerScene ("GamePlayScene", gamePlay);
		Engine.registerScene ("TestScene", () => make ("TestScene").AddComponent<TestScene> ());
	}

	static GameObject make (string name, Component parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// x, y and z are offsets from the parent. The parent setter keeps the new object's world
		// origin, and this line then overwrites that result with the offset.
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static T add<T> (string name, Component parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return make (name, parent, x, y, z).AddComponent<T> ();
	}

	static tk2dSprite sprite (GameObject go, string name)
	{
		tk2dSprite s = go.AddComponent<tk2dSprite> ();
		s.SetSprite (name);
		return s;
	}

	static Camera camera ()
	{
		// The camera sits at z -10. The host's tap command projects through the first active
		// camera it finds.
		Camera cam = add<Camera> ("camera", null, 0, 0, -10);
		cam.gameObject.AddComponent<tk2dCamera> ();
		return cam;
	}

	static void splash ()
	{
		make ("ProjectPreferences").AddComponent<ProjectPreferences> ().isAmazon = false;
		AdsGol ads = add<AdsGol> ("AdsGol");
		ads.adColonyIdGoogle = "YOUR_ADCOLONY_APP_ID_GOOGLE";
		ads.adColonyZoneGoogle = "YOUR_ADCOLONY_ZONE_ID_GOOGLE";
		ads.adMobIdGoogle = "YOUR_ADMOB_ID_GOOGLE";
		ads.appODealIdGoogle = "YOUR_APPODEAL_ID_GOOGLE";
		ads.chartBoostIdGoogle = "YOUR_CHARTBOOST_ID_GOOGLE";
		ads.chartBoostKeyGoogle = "YOUR_CHARTBOOST_KEY_GOOGLE";
		ads.flurryIdGoogle = "YOUR_FLURRY_ID_GOOGLE";
		add<AdColonyManager> ("AdColonyManager");
		add<AdsController> ("AdsController");
		add<ChartBoostManager> ("ChartBoostManager");
		add<SplashSceneScript> ("SplashSceneScript");
	}

	static void mainMenu ()
	{
		camera ();
		MainScript main = add<MainScript> ("MainScript");
		main.appID = "YOUR_APP_ID";
		main.chartBoostAppId = "YOUR_CHARTBOOST_APP_ID";
		main.chartBoostAppSig = "YOUR_CHARTBOOST_APP_SIGNATURE";
		main.tapJoyAppId = "YOUR_TAPJOY_APP_ID";
		main.tapJoyAppSecret = "YOUR_TAPJOY_APP_SECRET";
		// AD_SERVER_URL, when set, replaces the default, which matches the local ad-settings
		// server's default port and path.
		main.adServerUrl = Environment.GetEnvironmentVariable ("AD_SERVER_URL") ?? "http://127.0.0.1:8765/advertising/engine.php";
		add<RandomizeLevels> ("RandomizeLevels");
		tk2dUIItem play = add<tk2dUIItem> ("playButton", null, 0, -10);
		play.gameObject.AddComponent<ButtonController> ().playButton = play;
		GameObject dialog = make ("RateDialog", null, 0, 4, -2);
		dialog.AddComponent<RateDialog> ();
		dialog.AddComponent<RateController> ();

		GameObject star = make ("rateStar");
		star.AddComponent<BoxCollider> ();
		// The star's script gets the sprite on its own object. Instantiate later remaps such
		// fields to the copy's own parts.
		star.AddComponent<RateStar> ().starSprite = sprite (star, "starEmpty");
		// prefab takes the star out of Engine's objects before load wakes them. The star itself
		// therefore never gets Awake, Start or Update, and look never lists it; only copies made
		// from it run.
		Engine.prefab (star, "Prefabs/Dialogs/rateStar");
	}

	static void gamePlay ()
	{
		Camera cam = camera ();
		add<ReadDataXml> ("ReadDataXml");
		GameObject stuff = make ("gameplatStuff");
		GameObject keyboard = make ("keyboardButtonObject", stuff.transform);
		for (int i = 0; i < 16; i++) {
			// The keys form two rows of eight, 2.5 apart, with x running from -8.75 to 8.75. The
			// first row sits at y -13.5 and the second at -16.5, so Key10 (i = 9) is at x -6.25, y
			// -16.5.
			GameObject key = make ("Key" + (i + 1), keyboard.transform, -8.75f + 2.5f * (i % 8), i < 8 ? -13.5f : -16.5f);
			sprite (key, "key");
			key.AddComponent<BoxCollider> ();
			key.AddComponent<KeyboardButtonScript> ();
			add<tk2dTextMesh> ("text", key.transform);
		}
		MainGameScript game = add<MainGameScript> ("MainGameScript");
		add<MosaicScript> ("MosaicScript").gameCam = cam;

		UIController ui = add<UIController> ("UIController");
		// These buttons are children of UIController and placed relative to it. The same items
		// also go to MainGameScript below, so both scripts hold the same button objects.
		ui.backButton = add<tk2dUIItem> ("backButton", ui, -9, 18);
		ui.coinsButton = add<tk2dUIItem> ("coinsButton", ui, 6, 18);
		ui.hintsButton = add<tk2dUIItem> ("hintsButton", ui, 9, 12);
		ui.facebookButton = add<tk2dUIItem> ("facebookButton", ui, -9, 12);
		ui.resetButton = add<tk2dUIItem> ("resetButton", ui, 9, -6, 1);
		ui.nextButton = add<tk2dUIItem> ("nextButton", ui, 0, -22);
		ui.freeCoins = add<tk2dUIItem> ("freeCoins", ui, -9, -6);
		game.gameCam = cam;
		game.resetButton = ui.resetButton;
		game.nextButton = ui.nextButton;
		game.freeCoins = ui.freeCoins;
		// MainGameScript's hintsButton is the sprite added to the hints button's object, not its
		// tk2dUIItem.
		game.hintsButton = sprite (ui.hintsButton.gameObject, "lamp");
		game.levelLabel = add<tk2dTextMesh> ("levelLabel", ui, 0, 18);
		game.coinsLabel = add<tk2dTextMesh> ("coinsLabel", ui, 8, 18);

		// The shop and hints panels each have a child named closeButton, so the host needs a path
		// such as hintsObject/closeButton to tell them apart.
		UIShopController shop = add<UIShopController> ("shopObject", null, 0, -50);
		shop.closeButton = add<tk2dUIItem> ("closeButton", shop, 9, 18);
		shop.buy300CoinsButton = add<tk2dUIItem> ("buy300CoinsButton", shop, 0, 10);
		shop.buy1000CoinsButton = add<tk2dUIItem> ("buy1000CoinsButton", shop, 0, 5);
		shop.buy2500CoinsButton = add<tk2dUIItem> ("buy2500CoinsButton", shop, 0, 0);
		shop.buy10000CoinsButton = add<tk2dUIItem> ("buy10000CoinsButton", shop, 0, -5);
		shop.buy50000CoinsButton = add<tk2dUIItem> ("buy50000CoinsButton", shop, 0, -10);
		UIHints hints = add<UIHints> ("hintsObject", null, 0, 50);
		hints.closeButton = add<tk2dUIItem> ("closeButton", hints, 9, 18);
		hints.showLetter = add<tk2dUIItem> ("showLetter", hints, 0, 5);
		hints.removeLetters = add<tk2dUIItem> ("removeLetters", hints, 0, 0);
		hints.showAnswer = add<tk2dUIItem> ("showAnswer", hints, 0, -5);
		game.shopObject = shop.gameObject;
		game.hintsObject = hints.gameObject;
		game.gameplatStuff = stuff;
		game.keyboardButtonObject = keyboard;

		AnswerPanelScript answer = add<AnswerPanelScript> ("AnswerPanelScript", null, 0, -3);
		answer.artistText = add<tk2dTextMesh> ("artistText", answer, -2, 0);
		answer.songText = add<tk2dTextMesh> ("songText", answer, 2, -2);
		GameObject background = make ("background", null, 0, 0, 5);
		sprite (background, "background");
		background.AddComponent<ScaleScript> ();
		add<FBManager> ("FBManager");
		add<EtceteraManager> ("EtceteraManager");

		GameObject tile = make ("tile");
		tile.AddComponent<TilesScript> ();
		sprite (make ("tileSprite", tile.transform), "tile");
		// With a null path the tile cannot be loaded by path and is reachable only through
		// game.tile. prefab also takes its tileSprite child out of Engine's objects.
		Engine.prefab (tile, null);
		game.tile = tile.transform;
	}
}
