// The example's part of the engine: it builds each scene as blank placeholders under the names the
// scripts look up, and attaches the scripts as the scenes of the game do.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	// Buttons of UI canvases, pressed by name while their canvas is shown.
	public static readonly Dictionary<string, Tuple<GameObject, Action>> uiButtons = new Dictionary<string, Tuple<GameObject, Action>>();

	/// <summary>
	/// Count of grid cells that Make(string) has handed out in the scene being built. Build resets
	/// it, so each scene's grid starts again at the top left cell.
	/// </summary>
	static int cell;

	/// <summary>
	/// The builder passed to EngineHost.Start, called with each scene's name. A name not listed
	/// builds nothing, but the grid and the button table are still reset, so taps by name reach
	/// only the new scene's canvas buttons.
	/// </summary>
	public static void Build (string scene) {
		cell = 0;
		uiButtons.Clear();
		switch (scene) {
		case "Preload": PreloadScene(); break;
		case "Main": MainScene(); break;
		case "Loading": LoadingScene(); break;
		case "Sat": SatScene(); break;
		case "StopTheClock": StopTheClockScene(); break;
		case "Akvarijum": AkvarijumScene(); break;
		}
	}

	static void PreloadScene () {
		GameObject manager = Make("GeneralManager", new Vector3(-30f, 0f, 0f), 0.6f);
		string[] sounds = { "BackgroundSound", "Click", "ClockOne", "ClockTwo", "ClockDouble", "CorrectAnswer", "IncorrectAnswer", "Loading", "Swipe", "SwipeOut",
			"SoundAjkula", "SoundDelfin", "SoundKit", "SoundKornjaca", "SoundKraba", "SoundMeduza", "SoundMorskaZvezda", "SoundMorskiKonjic", "SoundOktopus" };
		for (int i = 0; i < sounds.Length; i++) {
			GameObject sound = Make(sounds[i], new Vector3(-30f, i + 1f, 0f), 0.6f);
			// The parent setter keeps the world position and scale, so the sound stays where it
			// was made and its local scale becomes 0.6 / 0.6 = 1.
			sound.transform.parent = manager.transform;
			// Half a second of silence stands in for each clip; the background music loops.
			sound.GetComponent<AudioSource>().clip = AudioClip.Create(sounds[i], 22050, 1, 44100, false);
			sound.GetComponent<AudioSource>().loop = i == 0;
		}
		// AddComponent hands each new script to EngineHost.Awake straight away, so the sound
		// children are already under the manager when that happens.
		manager.AddComponent<GeneralManager>();
		Make("ZenvirixCMS", new Vector3(-32f, 0f, 0f), 0.6f).AddComponent<ZenvirixCMS>();
		Make("AndroidInApp", new Vector3(-32f, 1f, 0f), 0.6f).AddComponent<AndroidInApp>();
		Make("ZenvirixManager", new Vector3(-32f, 2f, 0f), 0.6f).AddComponent<ZenvirixManager>();
		new GameObject("Preload").AddComponent<Preload>();
	}

	static void MainScene () {
		MainCamera();
		Clock(new Vector3(-6.4f, -1f, 0f));
		Make("ButtonBack", new Vector3(-8.09f, 3.3f, -2f), 0.6f).GetComponent<SpriteRenderer>().enabled = false;
		Make("Upaljena_lampa").GetComponent<SpriteRenderer>().enabled = false;
		// Each name takes the next grid cell in this order. Upaljena_lampa holds cell 0, so these
		// fill cells 1 to 43, and ButtonNo in cell 43 lands in column 13, row 2, at (6.4, 2.0).
		MakeAll("Play_P", "Play_L", "Play_A", "Play_Y", "SrafClock", "ClocksBox", "HolderSettingsTable", "HolderStatisticTable", "HolderCelaScena",
			"SettingsButtonZeleni", "SettingsButtonBeli", "Zvezdice_na_vrata", "ButtonMusic", "ButtonSound", "ButtonMusicOn", "ButtonMusicOff", "ButtonSoundOn", "ButtonSoundOff",
			"RemoveAds", "RestorePurchase", "HolderBearEyes", "Clock1Dole", "PopUpBackground", "HolderMoreApps", "HolderPlay", "HolderSettings", "HolderStatistic",
			"DelfinHolder", "HolderClock", "SettingsDark", "StatsDark", "SettingsTable", "StatisticTable", "SatCollider", "ButtonExitSettings", "StatsButtonExit",
			"ButtonReset", "ClockExit", "HolderClockAnimation", "ClockSetTheTime", "StopericaStopTheClock", "ButtonYes", "ButtonNo");
		Numbered("DifficultyButton", 5, "");
		Numbered("DifficultyText", 5, "");
		Numbered("ClockButton", 3, "");
		Numbered("ClockText", 3, "");
		Numbered("SetLevel", 5, "Score");
		Numbered("StopLevel", 5, "Score");
		Numbered("PrefabClock", 4, "");
		ClockFaces();

		// The canvas and its children are bare objects with no box, so rays never hit them and
		// they are reached only through uiButtons. Each button is a child of the canvas, so its
		// activeInHierarchy follows the canvas being shown.
		GameObject canvas = new GameObject("CanvasPrivacyPolicy");
		Text link = Child(canvas, "TextPrivacyPolicy").AddComponent<Text>();
		link.text = "https://example.com/privacy-policy";
		GameObject close = Child(canvas, "ButtonClosePrivacyPolicy");
		ClosePrivacyPolicyScript closeScript = close.AddComponent<ClosePrivacyPolicyScript>();
		uiButtons["ButtonClosePrivacyPolicy"] = Tuple.Create<GameObject, Action>(close, closeScript.closePrivacyPolicy);
		GameObject open = Child(canvas, "ButtonPrivacyPolicy");
		PrivacyPolicyScript openScript = open.AddComponent<PrivacyPolicyScript>();
		uiButtons["ButtonPrivacyPolicy"] = Tuple.Create<GameObject, Action>(open, () => openScript.openUrl(link));
		Make("PrivacyPolicy").AddComponent<OpenPrivacyPolicyScript>().CanvasPrivacyPolicy = canvas;

		new GameObject("MainMenu").AddComponent<ButtonScript>();
	}

	static void LoadingScene () {
		MainCamera();
		GameObject sat = Make("LoadingSat", new Vector3(-3f, 0f, 0f), 2f);
		GameObject stoperica = Make("LoadingStoperica", new Vector3(3f, 0f, 0f), 2f);
		Loading loading = new GameObject("LoadingScreen").AddComponent<Loading>();
		loading.satMala = Hand(sat, "SatMala", 0.28f, -0.4f).transform;
		loading.satVelika = Hand(sat, "SatVelika", 0.44f, -0.3f).transform;
		loading.stopericaMala = Hand(stoperica, "StopericaMala", 0.28f, -0.4f).transform;
		loading.stopericaVelika = Hand(stoperica, "StopericaVelika", 0.44f, -0.3f).transform;
	}

	static void SatScene () {
		MainCamera();
		GameObject clock = Clock(new Vector3(-6.4f, 0f, 0f));
		// Rays start at the camera's z = -10 and run along +z. This button's unit-deep box is
		// entered at distance 8.5, before any z = 0 object at 9.5, so where boxes overlap the
		// raycast's nearest hit is the button.
		Make("ButtonBack", new Vector3(-8.19f, 4.3f, -1f), 0.6f);
		Make("Sun", new Vector3(-8.4f, MoveHandsOnMouseDown.pos1, 1f), 0.6f);
		Make("Moon", new Vector3(-8.4f, -MoveHandsOnMouseDown.pos1, 1f), 0.6f);
		MakeAll("BackgroundProzor", "SrafClock", "ButtonSolve", "TextCorrect", "TextIncorrect", "TextTimeNumber", "ButtonSolveSel", "ButtonSolveD", "PopUpBackground",
			"HolderBearEyes", "Clock1Dole");
		GameTable();
		new GameObject("SetTheTime").AddComponent<SetTheTime>();
		clock.AddComponent<MoveHandsOnMouseDown>();
	}

	static void StopTheClockScene () {
		MainCamera();
		Clock(new Vector3(-6.4f, 0f, 0f));
		Make("ButtonBack", new Vector3(-8.19f, 4.3f, -6f), 0.6f);
		MakeAll("SrafClock", "HolderBoxSpeed", "TextSlow", "TextCorrect", "TextIncorrect", "TextTimeNumber", "ButtonStopDole", "ButtonStart", "ButtonSolveSel",
			"ButtonSolveSelUp", "ButtonSpeedRight", "ButtonSpeedLeft", "BgStopClockSpeed", "PopUpBackground", "HolderBearEyes", "Clock1Dole");
		GameTable();
		StopTheClock game = new GameObject("StopTheClock").AddComponent<StopTheClock>();
		// Find matches the exact name of an active object. The grid's Hour1 to Hour4 don't match,
		// so this gets the hand that Clock made.
		game.hour = GameObject.Find("Hour").transform;
		game.minute = GameObject.Find("Minute").transform;
	}

	static void AkvarijumScene () {
		MainCamera();
		Make("ButtonBack", new Vector3(-8.19f, 4.3f, -8f), 0.6f);
		Make("ButtonRestart", new Vector3(8.19f, 4.3f, -8f), 0.6f);
		// Here the sea animals and plants are on-screen grid placeholders. The two clock games
		// park the same names off to the left in GameTable.
		MakeAll("NumberOfAnimals", "NumberOfAnimalsShadow", "DelfinHolder", "KitHolder", "AjkulaHolder", "MeduzaHolder", "KornjacaHolder", "MorskiKonjicHolder",
			"OktopusHolder", "KrabaHolder", "KamenjeLevo", "KamenjeDesno", "MorskaTrava1", "MorskaTrava2", "MorskaTrava3", "MorskaTrava4", "PopUpBackground",
			"ButtonYes", "ButtonNo");
		new GameObject("SeaAnimals").AddComponent<SeaAnimals>();
	}

	// The stars, unlit, the clock faces, and the collectables parked off screen, as both games have them.
	static void GameTable () {
		for (int i = 1; i <= 5; i++) {
			Make("Star" + i).GetComponent<SpriteRenderer>().enabled = false;
		}
		ClockFaces();
		string[] collectables = { "AjkulaHolder", "MorskaTrava3", "DelfinHolder", "KamenjeDesno", "KamenjeLevo", "KitHolder", "KornjacaHolder", "KrabaHolder",
			"MeduzaHolder", "MorskiKonjicHolder", "OktopusHolder", "MorskaTrava1", "MorskaTrava2", "MorskaTrava4", "AllCollectablesHolder" };
		for (int i = 0; i < collectables.Length; i++) {
			Make(collectables[i], new Vector3(-16f, i - 7f, -8f), 0.6f);
		}
	}

	// The sprite sets of the four faces that SetSelectedClock copies from.
	static void ClockFaces () {
		Numbered("Hour", 4, "");
		Numbered("Clock", 4, "");
		Numbered("Minute", 4, "");
		Numbered("SrafClock", 4, "");
	}

	static void MainCamera () {
		// Camera.main looks this object up by name, and Tap and Drag report nothing to press when
		// it is missing. From z = -10 it views the scene along +z.
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
	}

	// The face with its hands as children, pivoted at its centre, the hour hand nearest.
	static GameObject Clock (Vector3 position) {
		GameObject clock = Make("Clock", position, 3f);
		Hand(clock, "Minute", 0.44f, -0.3f);
		Hand(clock, "Hour", 0.28f, -0.4f);
		return clock;
	}

	static GameObject Hand (GameObject clock, string name, float length, float depth) {
		// The hand is made at scale 1 and then parented, and the parent setter keeps its world
		// scale, giving a local scale of 1/3. Setting it back to one makes the hand's world scale
		// the clock's 3.
		GameObject hand = Make(name, clock.transform.position, 1f);
		hand.transform.parent = clock.transform;
		hand.transform.localPosition = new Vector3(0f, 0f, depth);
		hand.transform.localScale = Vector3.one;
		BoxCollider box = hand.GetComponent<BoxCollider>();
		// The box runs from the pivot at local y = 0 to y = length, so it turns about the clock's
		// centre. For the minute hand it reaches 0.44 × 3 = 1.32 world units. Drag presses at
		// center + 0.4 × size.y, which is 0.9 of the length out.
		box.center = new Vector3(0f, length / 2f, 0f);
		box.size = new Vector3(0.06f, length, 1f);
		return hand;
	}

	static void MakeAll (params string[] names) {
		foreach (string name in names) {
			Make(name);
		}
	}

	static void Numbered (string prefix, int count, string suffix) {
		for (int i = 1; i <= count; i++) {
			Make(prefix + i + suffix);
		}
	}

	// The next free cell of a grid clear of the corners and the clock, so that no boxes overlap.
	static GameObject Make (string name) {
		// Fifteen cells a row, 0.8 apart, going right and down from (-4, 3.6). The x argument
		// reads cell before the y argument's cell++ runs, so both use the same value: cell 17 is
		// column 2, row 1, at (-2.4, 2.8). If the increment moved into x, y would come from the
		// next cell.
		return Make(name, new Vector3(-4f + 0.8f * (cell % 15), 3.6f - 0.8f * (cell++ / 15), 0f), 0.6f);
	}

	static GameObject Make (string name, Vector3 position, float scale) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = new Vector3(scale, scale, 1f);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Animation>();
		go.AddComponent<TextMesh>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Child (GameObject parent, string name) {
		// Unlike Make, this adds only the transform, so the object has no box to hit and no
		// sprite.
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
