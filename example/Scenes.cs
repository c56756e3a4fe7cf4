/*
 * Builds the Menu and GamePlay scenes in code. Register hands each builder to the host, and
 * Host.Load calls the builder after discarding the old objects. Both builders first empty the
 * shared panels and actors lists. They then create objects through Make, which parents, places,
 * activates and optionally records each object, and they wire the scripts' public fields to those
 * objects. GamePlay builds sixteen inactive mission roots through Level and gives the same array
 * to both handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the two scenes that the scripts load: their objects, named as the scripts find
/// them, with the Inspector links and values that the scripts read.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sizes the level buttons, messages, cautions, levelChecker and level roots alike, so they all
	/// share the indices 0 to 15.
	/// </summary>
	const int missions = 16;

	// What a player can see: the screens and panels, and the actors.
	public static List<GameObject> panels = new List<GameObject> ();
	public static List<GameObject> actors = new List<GameObject> ();

	public static void Register ()
	{
		Host.Register ("Menu", Menu);
		Host.Register ("GamePlay", GamePlay);
	}

	/// <summary>
	/// The parent is set before the position, so x and z are world coordinates with y 0, and later
	/// moves of the parent carry the child along.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, List<GameObject> list = null, float x = 0, float z = 0)
	{
		var go = new GameObject (name);
		if (parent != null) go.transform.SetParent (parent.transform);
		go.transform.position = new Vector3 (x, 0, z);
		// While Host.Load is building, Behaviour.Refresh returns early, so no Awake or OnEnable
		// runs until the whole scene exists.
		go.SetActive (active);
		list?.Add (go);
		return go;
	}

	static Text Text (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// Takes x,z pairs: Route(level, 0, 40, 15, 55) gives points at (0,0,40) and (15,0,55); an odd
	/// trailing value is dropped by the integer division.
	/// </summary>
	static Transform[] Route (GameObject level, params float[] xz)
	{
		var points = new Transform[xz.Length / 2];
		for (int i = 0; i < points.Length; i++) points[i] = Make ("Point", level, x: xz[2 * i], z: xz[2 * i + 1]).transform;
		return points;
	}

	/// <summary>
	/// Only MainMenu starts active. Each screen script gets the screen it opens next, and Loading
	/// is shared by ModeSelection and LevelSelection.
	/// </summary>
	static void Menu ()
	{
		panels.Clear ();
		actors.Clear ();
		Make ("Admob").AddComponent<GoogleMobileAdsDemoScript> ();
		var menu = Make ("MainMenu", list: panels);
		var dogSelection = Make ("DogSelection", active: false, list: panels);
		var modeSelection = Make ("ModeSelection", active: false, list: panels);
		var levelSelection = Make ("LevelSelection", active: false, list: panels);
		var loading = Make ("Loading", active: false, list: panels);

		menu.AddComponent<MainMenu_Script> ().BIKESelection = dogSelection;

		var dogs = dogSelection.AddComponent<PlayerSelection_Script> ();
		// The dogs are recorded in panels so Show and the tests can see which one is visible.
		dogs.dogs = new[] { Make ("Beagle", dogSelection, list: panels), Make ("Shepherd", dogSelection, list: panels), Make ("Husky", dogSelection, list: panels) };
		dogs.modeSelection = modeSelection;

		var modes = modeSelection.AddComponent<ModeSelection> ();
		modes.loading = loading;
		modes.levelSelection = levelSelection;

		var levels = levelSelection.AddComponent<LevelSelection_Script> ();
		levels.UnLockedButton = new GameObject[missions];
		levels.LockedButton = new GameObject[missions];
		// Locked buttons are not put in panels, so only unlocked MissionN buttons appear in the
		// printed list.
		for (int i = 0; i < missions; i++) 
		{
			levels.UnLockedButton[i] = Make ("Mission" + (i + 1), levelSelection, list: panels);
			levels.LockedButton[i] = Make ("Locked" + (i + 1), levelSelection);
		}
		levels.loading = loading;
		levels.menuObj = menu;

		loading.AddComponent<Loading> ();
	}

	static void GamePlay ()
	{
		panels.Clear ();
		actors.Clear ();
		var manager = Make ("GameManager");
		var gui = manager.AddComponent<GuiController> ();
		manager.AddComponent<GameManager> ();
		var endless = manager.AddComponent<EndlessHandler> ();
		var level = manager.AddComponent<LevelHandler> ();
		// Both handlers are disabled before the scene wakes, so neither OnEnable runs at load and
		// no level root shows until one of them is enabled.
		endless.enabled = false;
		level.enabled = false;

		gui.ObjectivePanel = Make ("PanelObjective", list: panels);
		gui.objectiveText = Text ("ObjectiveText", gui.ObjectivePanel);
		gui.CautionPanel = Make ("CautionPanel", active: false, list: panels);
		gui.cautionText = Text ("CautionText", gui.CautionPanel);
		gui.GamePlayPanel = Make ("GamePlayPanel", list: panels);
		gui.PausePanel = Make ("PausePanel", active: false, list: panels);
		gui.GameOverPanel = Make ("GameOverPanel", active: false, list: panels);
		gui.gameOverReasonText = Text ("GameOverReason", gui.GameOverPanel);
		gui.MissionCompletePanel = Make ("MissionCompletePanel", active: false, list: panels);
		gui.MissionCompletePanel.AddComponent<MissionComplete> ();
		gui.missionBonusText = Text ("MissionBonus", gui.MissionCompletePanel);
		gui.timeBonusText = Text ("TimeBonus", gui.MissionCompletePanel);
		gui.totalScoreText = Text ("TotalCoins", gui.MissionCompletePanel);
		// This Loading panel belongs to GamePlay; the Menu scene's Loading is gone once this scene
		// loads.
		gui.loadingPanel = Make ("Loading", active: false, list: panels);
		gui.MobileContoller = Make ("MobileContoller", list: panels);
		// The Canvas gives the scripts an enabled flag to hide the controls with; Show and the
		// tests read that flag rather than the object's active state.
		gui.MobileContoller.AddComponent<Canvas> ();
		gui.AimButton = Make ("AimButton", list: panels);
		gui.Sound = Make ("Sound");
		gui.Sound.AddComponent<AudioSource> ();

		var fps = Make ("FPSTxt");
		fps.AddComponent<Text> ();
		fps.AddComponent<FPSCounter> ();
		Make ("Terrain").AddComponent<Terrain> ();
		var canvases = Make ("GameManagerNew").AddComponent<GameManagerNew> ();
		canvases.ThirdPersonCanvas = Make ("ThirdPersonCanvas");
		canvases.RCCCanvas = Make ("RCCCanvas", active: false);

		gui.message = new string[missions];
		gui.msgCaustion = new string[missions];
		gui.levelChecker = new bool[missions];
		var levels = new GameObject[missions];
		for (int i = 0; i < missions; i++) 
		{
			gui.message[i] = "Mission " + (i + 1) + ": chase the intruder off";
			gui.msgCaustion[i] = "Caution! An intruder is near the farm";
			// Every level's dog gets the same pause panel.
			levels[i] = Level (i, gui.PausePanel);
		}
		// Both handlers index the same array of roots: EndlessHandler by SelectLevel and
		// LevelHandler by SelectMission.
		endless.levels = levels;
		level.levels = levels;
	}

	// One mission's objects: the player with its follow point, the dog, the ally, an enemy, an animal and a walker.
	static GameObject Level (int index, GameObject pausePanel)
	{
		// The root starts inactive, so none of its children is live until a handler activates it.
		// The layout does not depend on index, so all sixteen levels occupy the same coordinates.
		var level = Make ("Level" + (index + 1), active: false);

		var player = Make ("Player_", level, list: actors);
		player.tag = "Player";
		player.AddComponent<Animator> ();
		player.AddComponent<Animation> ();
		// The player's Collider is what the enemies' sphere triggers detect.
		player.AddComponent<Collider> ();
		// followPoint is parented to the player 2 units behind it, so it moves with the player.
		Make ("followPoint", player, z: -2).tag = "followPoint";
		Make ("Instatiate_Point", level, x: 2, z: -2);

		var dog = Make ("Dog", level, list: actors, x: 5, z: 5).AddComponent<dogAI> ();
		dog.pausePanel = pausePanel;
		dog.attackMode = true;
		dog.stop = 1.5f;
		dog.gameObject.AddComponent<Animation> ();
		dog.gameObject.AddComponent<AudioSource> ();

		var ally = Make ("Ally", level, list: actors, x: -2, z: -4).AddComponent<dogAI1> ();
		ally.stop = 1.5f;
		ally.gameObject.AddComponent<Animation> ();

		var enemy = Make ("Enemy", level, list: actors, z: 25);
		enemy.tag = "Enemy";
		// Radius 6 means a live Collider within 6 units, such as the player at (0,0,20) against
		// the enemy at z 25, triggers OnTriggerStay on the enemy's scripts each frame.
		enemy.AddComponent<SphereCollider> ().radius = 6;
		enemy.AddComponent<CollisionDetector> ();
		enemy.AddComponent<NavMeshAgent> ();
		var enemyAI = enemy.AddComponent<EnemyAI> ();
		// The chase script starts disabled; the tests expect it to be enabled once the caution
		// closes.
		enemyAI.enabled = false;
		enemyAI.anim = enemy.AddComponent<Animator> ();
		enemyAI.target = Route (level, 0, 40, 15, 55, 30, 60);

		var animal = Make ("Animal", level, list: actors, x: 15, z: 25);
		animal.tag = "Enemy";
		animal.AddComponent<SphereCollider> ().radius = 4;
		animal.AddComponent<CollisionDetector> ();
		animal.AddComponent<NavMeshAgent> ().speed = 5;
		var animalAI = animal.AddComponent<AnimalEnemyAI> ();
		animalAI.enabled = false;
		animalAI.anim = animal.AddComponent<Animation> ();
		animalAI.target = Route (level, 30, 25, 45, 10);

		var walker = Make ("Walker", level, list: actors, x: -10);
		walker.AddComponent<Animator> ();
		var ai = walker.AddComponent<AI> ();
		ai.stop = 0.5f;
		// AI takes its route as GameObjects, so the point transforms are converted.
		ai.Points = System.Array.ConvertAll (Route (level, -10, 5, -10, 15, -5, 20), t => t.gameObject);
		return level;
	}
}
