/*
 * Run takes all input from one TextReader. It clears the engine state, registers Build as the
 * scene builder and requests MainMenu, and the frame after that request performs the load. Build
 * runs on every scene load and recreates the managers and a Canvas holding UIManager. It stores
 * that UIManager in ui, which the button actions and Knockout use. Objects made by Panel, plus the
 * Select and Unlock buttons, are collected in shown. Status prints the scene, timeScale and the
 * names of those now active in the hierarchy, in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part for the game's scripts. It builds the scenes in code (art is
/// blank placeholders), runs frames through the engine stand-in and plays a player's taps read one
/// per line: "press NAME", "wait SECONDS" or "knockout NAME", with one frame after each line.
/// </summary>
public static class Program {

	/// <summary>
	/// Cleared at the start of each Build, so it names only objects of the current scene.
	/// </summary>
	static List<GameObject> shown = new List<GameObject> ();
	/// <summary>
	/// The current scene's UIManager, reassigned by every Build.
	/// </summary>
	static UIManager ui;

	public static void Main () {
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		// Reset unloads every object, even those kept by DontDestroyOnLoad, so each Run starts
		// from nothing; PlayerPrefs is not touched.
		Host.Reset ();
		Host.buildScene = Build;
		SceneManager.LoadScene ("MainMenu");
		Host.Frame ();
		Status ();
		string line;
		while ((line = input.ReadLine ()) != null) {
			// Splits only at the first space, so "press Resume" gives press and Resume; an empty
			// line gives one empty word, prints no message, and still gets its frame and status
			// line.
			string[] words = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words [1].Trim () : "";
			if (words [0] == "press") {
				// Find sees only objects active in the hierarchy, so a button inside a hidden
				// panel counts as not on screen.
				GameObject go = GameObject.Find (arg);
				Button button = go ? go.GetComponent<Button> () : null;
				if (button != null) button.onClick.Invoke ();
				else Console.WriteLine (arg + " is not on screen");
			} else if (words [0] == "wait") {
				// Seconds become frames of Host.step: "wait 2" with a step of 0.02 gives 100
				// frames, plus the frame after every line. While timeScale is 0, frames still run
				// but deltaTime is 0, so Invoke timers and movement stand still.
				for (int i = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) / Host.step); i > 0; i--) Host.Frame ();
			} else if (words [0] == "knockout") {
				Knockout (arg);
			} else if (words [0] != "") {
				Console.WriteLine ("unknown input: " + line);
			}
			// Every line, known or not, ends with one frame and a status line, so the last printed
			// line shows the state after that frame.
			Host.Frame ();
			Status ();
		}
	}

	// Stands in for the fight: an enemy is destroyed, or the player falls where it stands.
	static void Knockout (string name) {
		// Find sees only active objects, so a tagged-out or destroyed fighter is not in the ring.
		GameObject fighter = GameObject.Find (name);
		if (fighter == null) {
			Console.WriteLine (name + " is not in the ring");
		} else if (fighter.GetComponent<EnemyActions> () != null) {
			UnityEngine.Object.Destroy (fighter);
		} else {
			// Any other object found is handled as the player: its hit points drop to zero and
			// ui.LevelFail runs at once, with no frame in between.
			fighter.GetComponent<HealthSystem> ().CurrentHp = 0;
			ui.LevelFail ();
		}
	}

	static void Status () {
		List<string> on = new List<string> ();
		foreach (GameObject go in shown)
			if (go.activeInHierarchy) on.Add (go.name);
		// Gives e.g. "[Game] timeScale 0: PausePanel"; with nothing active the line ends in ": ",
		// which Screen in the tests trims.
		Console.WriteLine ("[" + Application.loadedLevelName + "] timeScale " + Time.timeScale + ": " + string.Join (" ", on));
	}

	/// <summary>
	/// The parent is set before SetActive. During a build Host.loading holds back Awake and
	/// OnEnable, and Frame sends them to active roots once Build returns.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Like Obj, but listed in shown so Status reports it.
	/// </summary>
	static GameObject Panel (string name, GameObject parent, bool active = true) {
		GameObject go = Obj (name, parent, active);
		shown.Add (go);
		return go;
	}

	// A button whose click calls what its On Click would in the editor.
	static Button Button (string name, GameObject parent, Action click) {
		// The object's name is what "press" looks up, and the same name goes to
		// CustomButtonHandler.
		GameObject go = Obj (name, parent);
		Button button = go.AddComponent<Button> ();
		button.onClick = click;
		go.AddComponent<CustomButtonHandler> ().buttonsName = name;
		return button;
	}

	static void Build (string scene) {
		shown.Clear ();
		// A new one is made on every load. On later loads the kept instance already holds
		// _instance, so this one removes itself in Awake. After a Reset the old instance is
		// destroyed and equals null, so the new one takes over.
		Obj ("GlobalGameDataManager", null).AddComponent<GlobalGameDataManager> ();
		GameObject sound = Obj ("SoundManager", null);
		SoundManager soundManager = sound.AddComponent<SoundManager> ();
		soundManager.source = sound.AddComponent<AudioSource> ();
		soundManager.clips = new AudioClip[] { new AudioClip { name = "click" } };
		GameObject canvas = Obj ("Canvas", null);
		ui = canvas.AddComponent<UIManager> ();
		// A revive turns the Game canvas's children 0 and 4 back on: HUD and TouchScreenControls.
		string[] screens = scene == "MainMenu" ? new[] { "CharacterSelection", "LevelSelection" }
			: new[] { "HUD", "PausePanel", "GameOver", "RateUs", "TouchScreenControls", "LevelComplete" };
		// UIMenus follows the order of screens, so index i means the same screen elsewhere in
		// Build, e.g. UIMenus[2] is GameOver in Game.
		ui.UIMenus = new UI_Screen[screens.Length];
		for (int i = 0; i < screens.Length; i++)
			ui.UIMenus [i] = new UI_Screen { UI_Name = screens [i], UI_Gameobject = Panel (screens [i], canvas) };
		if (scene == "MainMenu") BuildMainMenu (canvas);
		else BuildGame (canvas);
	}

	static void BuildMainMenu (GameObject canvas) {
		Camera camera = Obj ("Main Camera", null).AddComponent<Camera> ();
		camera.gameObject.tag = "MainCamera";
		camera.fieldOfView = 40;
		// One button per GameMode, named by the enum value. mode is copied on each pass because
		// the lambdas would otherwise share the loop's single i and all see 3.
		for (int i = 0; i < 3; i++) {
			int mode = i;
			Button (((GameMode)mode).ToString (), null, () => {
				GlobalGameDataManager._instance.SetGameMode (mode);
				ui.PlayGame ();
			});
		}
		// RemoveAds is a root object, not in a panel, so it is never listed in the status line.
		Button ("RemoveAds", null, Obj ("Store", null).AddComponent<RemoveAdsHandler> ().btnOnRemoveAds);
		// selection is the CharacterSelection screen and levels is LevelSelection.
		GameObject selection = ui.UIMenus [0].UI_Gameobject, levels = ui.UIMenus [1].UI_Gameobject;
		levels.AddComponent<MMAds> ();
		Button ("Level", levels, ui.OnSelectLevel);
		// The fader starts inactive, so its scripts get no Awake until something turns it on.
		ui.UI_fader = Obj ("Fader", canvas, false).AddComponent<UIFader> ();
		ui.UI_fader.image = ui.UI_fader.gameObject.AddComponent<Image> ();

		MainMenu menu = Obj ("MainMenu", null).AddComponent<MainMenu> ();
		// Listed in MainUIName order, which TurnOnUi relies on. Being children of
		// CharacterSelection, they show only while it does.
		menu.panels = new[] { Panel ("OpponentSelection", selection, false), Panel ("Vs", selection, false), Panel ("LeaderBoard", selection, false) };
		Button ("Continue", menu.panels [2], ui.OnContinue);

		// Both sides sit under the selection screen and are given the same four portrait Images.
		CharacterSelection player = Side (selection, "Fighter", true);
		CharacterSelection rival = Side (selection, "Rival", false);
		Image[] faces = new Image[4];
		string[] faceNames = { "Player1", "Player2", "Opponent1", "Opponent2" };
		for (int i = 0; i < 4; i++) faces [i] = Obj (faceNames [i], selection, false).AddComponent<Image> ();
		foreach (CharacterSelection side in new[] { player, rival }) {
			side.Player1 = faces [0];
			side.Player2 = faces [1];
			side.Opponent1 = faces [2];
			side.Opponent2 = faces [3];
		}
		Button ("Next", selection, player.OnNext);
		Button ("Previous", selection, player.OnPrevious);
		Button ("Back", selection, player.OnBackMainMenu);
		// Select and Unlock are listed in shown so Status tells which of the two the current
		// fighter offers.
		shown.Add (player.startButton = Button ("Select", selection, player.OnSelectPlayer).gameObject);
		shown.Add (player.unlockButton = Button ("Unlock", selection, player.ShowNewPanel).gameObject);
		player.newPanel = Panel ("NewPanel", selection, false);
		player.img = Obj ("Portrait", player.newPanel).AddComponent<Image> ();
		Button ("WatchVideo", player.newPanel, player.WatchVideo);
		Button ("Later", player.newPanel, player.HideShowPanel);
		// The opponent buttons live on the OpponentSelection panel and act on the rival side.
		Button ("NextOpponent", menu.panels [0], rival.OnNextOpponent);
		Button ("PreviousOpponent", menu.panels [0], rival.OnPreviousOpponent);
		Button ("SelectOpponent", menu.panels [0], rival.OnSelectOpponent);
	}

	// One side of the selection: four fighters, hidden until shown, and two spawn points.
	static CharacterSelection Side (GameObject parent, string fighter, bool player) {
		// On the player side each fighter gets an UnLockCharacter, with pakaUnlocked true only for
		// the first, and a sprite named after it. The rival side gets an empty images array and no
		// locks.
		CharacterSelection side = Obj (fighter + "Selection", parent).AddComponent<CharacterSelection> ();
		side.characterPlayer = player;
		List<GameObject> roster = player ? side.characters : side.opponent;
		side.images = new Sprite[player ? 4 : 0];
		for (int i = 1; i <= 4; i++) {
			GameObject f = Obj (fighter + i, side.gameObject, false);
			roster.Add (f);
			if (player) {
				f.AddComponent<UnLockCharacter> ().pakaUnlocked = i == 1;
				side.images [i - 1] = new Sprite { name = fighter + i };
			}
		}
		// Spot1 stays at the origin and Spot2 sits at x 2. Both are roots, so hiding the selection
		// screen does not hide them.
		Transform[] spots = { Obj (fighter + "Spot1", null).transform, Obj (fighter + "Spot2", null).transform };
		spots [1].position = new Vector3 (2, 0, 0);
		if (player) side.positions = spots;
		else side.enemiesPosition = spots;
		return side;
	}

	static void BuildGame (GameObject canvas) {
		// Follows the Game order in Build: 1 PausePanel, 2 GameOver, 3 RateUs, 5 LevelComplete.
		GameObject[] screens = Array.ConvertAll (ui.UIMenus, menu => menu.UI_Gameobject);
		Button ("Resume", screens [1], ui.OnResume);
		Button ("Back", screens [1], ui.OnBack);
		Button ("Revive", screens [2], screens [2].AddComponent<RevivalHandler> ().OnRevive);
		Button ("Restart", screens [2], ui.OnRestart);
		Button ("Rate", screens [3], ui.OnRateUS);
		Button ("Later", screens [3], ui.OnRateUsLater);
		Button ("Next", screens [5], ui.OnNext);
		Button ("Restart", screens [5], ui.OnRestart);
		// Pause and Tag sit on the canvas itself, not in shown, so they never appear in Status.
		Button ("Pause", canvas, ui.OnPause);
		// Tag is made with no action and given ButtonDown afterwards, because the TagButtonPlayer
		// can be added only once the button object exists.
		Button tag = Button ("Tag", canvas, null);
		tag.onClick = tag.gameObject.AddComponent<TagButtonPlayer> ().ButtonDown;

		GameTagManager team = Obj ("GameTagManager", null).AddComponent<GameTagManager> ();
		// Two fighters: only Fighter1 starts active, and Fighter2 waits at x -5 for a tag. Each
		// has a Model child carrying an Animator.
		team.player = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			GameObject f = team.player [i] = Obj ("Fighter" + (i + 1), null, i == 0);
			f.tag = "Player";
			f.transform.position = new Vector3 (-5 * i, 0, 0);
			f.AddComponent<HealthSystem> ();
			Obj ("Model", f).AddComponent<Animator> ();
		}
		team.currentPlayerOneOnOne = team.player [0];

		GameObject spawner = Obj ("Spawner", null);
		SpawnerGame spawn = spawner.AddComponent<SpawnerGame> ();
		// Disabled, so Frame sends it no Start and its enemies stay inactive until the component
		// is enabled.
		spawn.enabled = false;
		spawn.enemies = new GameObject[3];
		spawn.spawnPoints = new Transform[3];
		for (int i = 0; i < 3; i++) {
			GameObject e = spawn.enemies [i] = Obj ("Enemy" + (i + 1), spawner, false);
			e.AddComponent<EnemyAI> ();
			e.AddComponent<EnemyActions> ();
			e.AddComponent<HealthSystem> ();
			spawn.spawnPoints [i] = Obj ("SpawnPoint" + (i + 1), spawner).transform;
			// Points at x 5 with z 0, 2 and 4. EnemyAI starts with no target, so an enemy stays
			// put until one is set.
			spawn.spawnPoints [i].position = new Vector3 (5, 0, 2 * i);
		}
		// LocalGameManager receives the whole spawner object, not the SpawnerGame component.
		Obj ("LocalGameManager", null).AddComponent<LocalGameManager> ().Sp = spawner;
		Obj ("CutSceneManager", null).AddComponent<CutSceneManager> ().camera = Obj ("CutSceneCamera", null);
	}
}
