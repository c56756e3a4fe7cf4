/*
 * Runs the game's scripts under xUnit through the same scene builders the console program uses.
 * Frames are driven with Host.Run, and buttons are pressed through each script's BtnController.
 * xUnit makes a fresh instance per test. Its constructor resets PlayerPrefs, the time scale, the
 * quit flag and the shared static fields, sends console output into a buffer so ad and URL calls
 * can be asserted, and registers the scenes again. Helpers either step through the menu screens or
 * load GamePlay in a chosen mode and mission and play past the objective. The tests then move
 * objects, run seconds of frames and check what is shown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, as the engine does.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The jobs of shared/JOBS.md, through the scenes as the example builds them.
public class GameTests
{
	/// <summary>
	/// Collects everything printed to the console, which is where the ad calls and
	/// Application.OpenURL report.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Host.quit = false;
		// Static fields outlive a test, so the ones the scripts read are put back to their
		// starting values here.
		PlayerSelection_Script.dogIndex = 0;
		GameManager.levelCounter = 0;
		GameManager.randomNumbers = null;
		Console.SetOut (output);
		Scenes.Register ();
	}

	/// <summary>
	/// Throws NullReferenceException when no active object has that name, because Find then returns
	/// null.
	/// </summary>
	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	/// <summary>
	/// Shown means active in the hierarchy, because Find skips inactive objects.
	/// </summary>
	static bool Shown (string name) => GameObject.Find (name) != null;
	static GuiController Gui => Get<GuiController> ("GameManager");
	/// <summary>
	/// The controls count as visible when their Canvas is enabled, not when the object is active.
	/// </summary>
	static bool Controls => Gui.MobileContoller.GetComponent<Canvas> ().enabled;
	static Vector3 At (string name) => GameObject.Find (name).transform.position;
	static void Move (string name, float x, float z) => GameObject.Find (name).transform.position = new Vector3 (x, 0, z);

	/// <summary>
	/// Only the number of names matters for the first two screens: one name reaches the dog
	/// selection, two reach the mode selection, and the third is the mode button pressed there.
	/// </summary>
	static void Menu (params string[] screens)
	{
		Host.Load ("Menu");
		Host.Run (0.1f);
		if (screens.Length > 0) Get<MainMenu_Script> ("MainMenu").BtnController ("Play");
		if (screens.Length > 1) Get<PlayerSelection_Script> ("DogSelection").BtnController ("Select");
		if (screens.Length > 2) Get<ModeSelection> ("ModeSelection").BtnController (screens[2]);
		Host.Run (0.1f);
	}

	static void Load (string mode, int mission)
	{
		ModeSelection.gameMode = mode;
		// SelectMission is written before the scene loads, so the GamePlay scripts read it as they
		// wake.
		PlayerPrefs.SetInt ("SelectMission", mission);
		Host.Load ("GamePlay");
		Host.Run (0.1f);
	}

	// The objective read to its end, then Start.
	static void Play (string mode = "MissionMode", int mission = 0)
	{
		Load (mode, mission);
		// Eight seconds let the objective text finish typing and freeze time, after which Start
		// resumes play.
		Host.Run (8);
		Gui.BtnController ("Start");
		Host.Run (0.3f);
	}

	[Fact]
	public void MainMenu_ResetsTheRunShowsAdsAndHandlesItsButtons ()
	{
		// These stale values show that opening the menu resets SelectLevel and levelCounter to 0.
		PlayerPrefs.SetInt ("SelectLevel", 4);
		GameManager.levelCounter = 3;
		Menu ();
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectLevel"));
		Assert.Equal (0, GameManager.levelCounter);
		// -1 is SleepTimeout.NeverSleep.
		Assert.Equal (-1, Screen.sleepTimeout);
		Assert.Contains ("Chartboost: cache interstitial", output.ToString ());
		Assert.Contains ("Chartboost: show interstitial", output.ToString ());
		Assert.Contains ("AdMob: request interstitial", output.ToString ());

		var menu = Get<MainMenu_Script> ("MainMenu");
		menu.BtnController ("Rate");
		menu.BtnController ("More");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=", output.ToString ());

		menu.BtnController ("Play");
		Assert.True (Shown ("DogSelection"));
		Assert.False (Shown ("MainMenu"));
		Assert.Contains ("AdMob: show interstitial", output.ToString ());

		Menu ();
		// On a fresh menu, Escape is released; the next frame's GetKeyUp sees it and the menu
		// quits.
		Host.Release (KeyCode.Escape);
		Host.Run (0.1f);
		Assert.True (Host.quit);
	}

	[Fact]
	public void DogSelection_StepsRoundTheDogsShowingOnlyTheChosenOne ()
	{
		Menu ("DogSelection");
		var selection = Get<PlayerSelection_Script> ("DogSelection");
		selection.BtnController ("Previous");
		// Previous from index 0 wraps to the last of three dogs: (0 + 3 - 1) % 3 = 2.
		Assert.Equal (2, PlayerSelection_Script.dogIndex);
		Assert.True (Shown ("Husky"));
		Assert.False (Shown ("Beagle") || Shown ("Shepherd"));
		selection.BtnController ("Next");
		Assert.Equal (0, PlayerSelection_Script.dogIndex);
		Assert.True (Shown ("Beagle"));
		Assert.False (Shown ("Husky"));

		selection.BtnController ("Select");
		Assert.True (Shown ("ModeSelection"));
		Assert.False (Shown ("DogSelection"));
	}

	[Fact]
	public void ModeSelection_EndlessGoesToLoadingAndMissionToTheLevels ()
	{
		Menu ("DogSelection", "ModeSelection", "MissionMode");
		Assert.Equal ("MissionMode", ModeSelection.gameMode);
		Assert.True (Shown ("LevelSelection"));
		Assert.False (Shown ("ModeSelection"));

		// No frames run after this load, so the buttons are pressed right after the scripts wake.
		// loadedLevelName is cleared first so that EndlessMode is seen to set it.
		Host.Load ("Menu");
		LevelSelection_Script.loadedLevelName = null;
		Get<MainMenu_Script> ("MainMenu").BtnController ("Play");
		Get<PlayerSelection_Script> ("DogSelection").BtnController ("Select");
		Get<ModeSelection> ("ModeSelection").BtnController ("EndlessMode");
		Assert.Equal ("EndlessMode", ModeSelection.gameMode);
		Assert.Equal ("GamePlay", LevelSelection_Script.loadedLevelName);
		Assert.True (Shown ("Loading"));
		Assert.False (Shown ("ModeSelection"));
	}

	[Fact]
	public void LevelSelection_ShowsTheUnlockedMissionsAndStoresTheChosenOne ()
	{
		// Level3 holds 1 and Level4 holds 2, and only the mission holding 1 shows unlocked;
		// mission 1 is open with no key at all.
		PlayerPrefs.SetInt ("Level3", 1);
		PlayerPrefs.SetInt ("Level4", 2);
		Menu ("DogSelection", "ModeSelection", "MissionMode");
		Assert.True (Shown ("Mission1") && Shown ("Mission3"));
		Assert.False (Shown ("Locked1") || Shown ("Locked3"));
		Assert.False (Shown ("Mission2") || Shown ("Mission4"));
		Assert.True (Shown ("Locked2") && Shown ("Locked4"));

		Get<LevelSelection_Script> ("LevelSelection").BtnController ("Back");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection"));
		Assert.Contains ("Unity Ads: show ad", output.ToString ());

		Menu ("DogSelection", "ModeSelection", "MissionMode");
		Get<LevelSelection_Script> ("LevelSelection").Back ();
		Host.Run (0.1f);
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelSelection"));

		Menu ("DogSelection", "ModeSelection", "MissionMode");
		// Button LevelSelection3 stores the zero-based mission 2.
		Get<LevelSelection_Script> ("LevelSelection").BtnController ("LevelSelection3");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectMission"));
		Assert.True (Shown ("Loading"));
		Assert.False (Shown ("LevelSelection"));
	}

	[Fact]
	public void Loading_LoadsTheChosenScene ()
	{
		Menu ("DogSelection", "ModeSelection", "MissionMode");
		// LevelSelection2 stores mission 1, whose root is named Level2.
		Get<LevelSelection_Script> ("LevelSelection").BtnController ("LevelSelection2");
		Host.Run (0.1f);
		Assert.Equal ("GamePlay", SceneManager.GetActiveScene ().name);
		Assert.True (Shown ("Level2"));
	}

	[Fact]
	public void GameStart_EndlessDrawsAnOrderAndAdvancesThroughIt_MissionShowsTheChosenMission ()
	{
		Load ("EndlessMode", 0);
		// The endless order is a shuffle of 0 to 9, so only the first ten missions appear in
		// endless mode. SelectLevel gets the entry at levelCounter 0.
		Assert.Equal (Enumerable.Range (0, 10), GameManager.randomNumbers.OrderBy (n => n));
		Assert.Equal (GameManager.randomNumbers[0], PlayerPrefs.GetInt ("SelectLevel"));
		Assert.True (Gui.GetComponent<EndlessHandler> ().enabled);
		Assert.False (Gui.GetComponent<LevelHandler> ().enabled);
		Assert.Equal (new[] { "Level" + (GameManager.randomNumbers[0] + 1) }, Enumerable.Range (1, 16).Select (i => "Level" + i).Where (Shown));

		Host.Run (8);
		Gui.BtnController ("Start");
		// Setting the static flag by hand marks the mission complete, and the next frame's
		// EndlessHandler.Update moves levelCounter from 0 to 1.
		GuiController.missionComplete = true;
		Host.Run (0.1f);
		Assert.Equal (1, GameManager.levelCounter);
		Gui.BtnController ("Restart");
		Host.Run (0.1f);
		Assert.Equal (GameManager.randomNumbers[1], PlayerPrefs.GetInt ("SelectLevel"));
		Assert.True (Shown ("Level" + (GameManager.randomNumbers[1] + 1)));

		// Mission 0's slot keeps the order; only the menu has a new one drawn.
		var order = GameManager.randomNumbers;
		// Puts the counter on the slot holding mission 0. Two restarts from there must keep the
		// same array, and only a visit to the menu followed by endless mode replaces it.
		GameManager.levelCounter = Array.IndexOf (order, 0);
		Gui.BtnController ("Restart");
		Host.Run (0.1f);
		Gui.BtnController ("Restart");
		Host.Run (0.1f);
		Assert.Same (order, GameManager.randomNumbers);
		Menu ();
		Load ("EndlessMode", 0);
		Assert.NotSame (order, GameManager.randomNumbers);

		Load ("MissionMode", 4);
		Assert.True (Gui.GetComponent<LevelHandler> ().enabled);
		Assert.False (Gui.GetComponent<EndlessHandler> ().enabled);
		Assert.True (Shown ("Level5"));
		Assert.False (Shown ("Level1"));
	}

	[Fact]
	public void Objective_IsTypedLetterByLetterThenFreezes_AndStartResumes ()
	{
		// Mission 20 is out of range and comes back as 15, the last of sixteen.
		Load ("MissionMode", 20);
		Assert.Equal (15, PlayerPrefs.GetInt ("SelectMission"));
		Assert.True (Shown ("AimButton"));
		Assert.False (Controls);
		Host.Run (1);
		var message = Gui.message[15];
		// After one second, four to six letters are out, and the shown text is always the start of
		// the message.
		Assert.InRange (Gui.objectiveText.text.Length, 4, 6);
		Assert.StartsWith (Gui.objectiveText.text, message);
		Assert.Equal (1, Time.timeScale);

		// Seven more seconds finish the message, and the game then freezes at timeScale 0 until
		// Start.
		Host.Run (7);
		Assert.Equal (message, Gui.objectiveText.text);
		Assert.Equal (0, Time.timeScale);
		Gui.BtnController ("Start");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PanelObjective"));
		Assert.True (Controls);
	}

	[Fact]
	public void Objective_AimButtonHiddenUpToIndexFive_StartIgnoredOnceTheObjectiveIsHidden ()
	{
		// Mission index 5 still hides the aim button, while index 15 shows it.
		Load ("MissionMode", 5);
		Assert.False (Shown ("AimButton"));
		// With the objective already hidden, Start leaves the frozen time and the hidden controls
		// alone.
		Gui.ObjectivePanel.SetActive (false);
		Time.timeScale = 0;
		Gui.BtnController ("Start");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Controls);
	}

	[Fact]
	public void PauseMenu_PausesResumesRestartsAndGoesToTheMenu ()
	{
		Play ();
		foreach (var paused in new[] { true, false }) 
		{
			// Each pass checks the panel, the pause flag, the time scale, the sound and the
			// controls together; pausing turns the sound and controls off and resuming turns them
			// back on.
			Gui.BtnController (paused ? "Pause" : "Resume");
			Assert.Equal (paused, Shown ("PausePanel"));
			Assert.Equal (paused, GuiController.pause);
			Assert.Equal (paused ? 0 : 1, Time.timeScale);
			Assert.Equal (!paused, Gui.Sound.GetComponent<AudioSource> ().enabled);
			Assert.Equal (!paused, Controls);
		}
		Assert.Contains ("Heyzap: show interstitial", output.ToString ());

		var before = Gui;
		Gui.BtnController ("Restart");
		Host.Run (0.1f);
		// Restart reloads GamePlay, so the GuiController found afterwards is a new object.
		Assert.NotSame (before, Gui);
		Assert.True (Shown ("PanelObjective"));

		SliderController.dogSelection = true;
		Gui.BtnController ("Menu");
		Assert.True (Shown ("Loading"));
		Assert.False (SliderController.dogSelection);
		Host.Run (0.1f);
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void EndPanels_GameOverShowsAtOnce_MissionCompleteAfterSixAndAHalfSeconds_GameOverWins ()
	{
		Play ();
		GuiController.missionComplete = true;
		Host.Run (0.1f);
		Assert.False (Shown ("GamePlayPanel") || Shown ("PanelObjective"));
		// Adding the 0.1 s before gives 6.3 s, still short of the 6.5 s delay; the next 0.4 s
		// crosses it.
		Host.Run (6.2f);
		Assert.False (Shown ("MissionCompletePanel"));
		Host.Run (0.4f);
		Assert.True (Shown ("MissionCompletePanel"));
		// Mission 0 pays 250 coins, which from zero saved coins is also the total.
		Assert.Equal ("250", Gui.missionBonusText.text);
		Assert.Equal ("250", Gui.totalScoreText.text);

		Play ();
		// With both flags set at once, game over is shown and mission complete is not.
		GuiController.gameOver = true;
		GuiController.missionComplete = true;
		Host.Run (7);
		Assert.True (Shown ("GameOverPanel"));
		Assert.False (Shown ("MissionCompletePanel") || Shown ("GamePlayPanel"));
	}

	[Fact]
	public void Reward_PaysTheMissionsBonusAndUnlocksTheNext_UpToTheLastMission ()
	{
		Load ("MissionMode", 0);
		var panel = Gui.MissionCompletePanel;
		// Each activation of the panel pays the reward once, so toggling it off and on pays again
		// for the mission then stored.
		panel.SetActive (true);
		Assert.Equal (250, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectMission"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));

		// From mission index 11, the total rises by 2500 to 2750, SelectMission moves to 12 and
		// Level13 unlocks.
		PlayerPrefs.SetInt ("SelectMission", 11);
		panel.SetActive (false);
		panel.SetActive (true);
		Assert.Equal (2750, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (12, PlayerPrefs.GetInt ("SelectMission"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level13"));

		// Mission 12 pays no bonus but still advances and unlocks Level14.
		panel.SetActive (false);
		panel.SetActive (true);
		Assert.Equal (0, MissionComplete.missionCompleteBonus);
		Assert.Equal (2750, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (13, PlayerPrefs.GetInt ("SelectMission"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Level14"));

		// From the last mission, 15, SelectMission does not advance and no Level17 key is written.
		PlayerPrefs.SetInt ("SelectMission", 15);
		panel.SetActive (false);
		panel.SetActive (true);
		Assert.Equal (15, PlayerPrefs.GetInt ("SelectMission"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level17"));
	}

	[Fact]
	public void Caution_IsTypedOnceKicksOnLevelTwoThenStartsTheEnemy ()
	{
		PlayerSelection_Script.dogIndex = 2;
		Play ();
		// With SelectLevel 2, the caution plays Kick instead of Close.
		PlayerPrefs.SetInt ("SelectLevel", 2);
		var player = GameObject.Find ("Player_").GetComponent<Animator> ();
		// At (0,0,20) the player is 5 units from the enemy at z 25, inside its 6-unit sphere.
		Move ("Player_", 0, 20);
		Host.Run (0.1f);
		Assert.False (GameObject.Find ("Enemy").GetComponent<SphereCollider> ().enabled);
		Assert.True (Gui.levelChecker[2]);
		Assert.True (Shown ("CautionPanel"));
		Assert.StartsWith ("C", Gui.cautionText.text);
		Assert.False (Controls);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectDog"));
		Assert.True (player.GetBool ("Kick"));
		Assert.False (player.GetBool ("Close"));
		// Kick is cleared within 1.6 s, yet the enemy stays disabled until the caution closes some
		// 2.5 s later.
		Host.Run (1.6f);
		Assert.False (player.GetBool ("Kick"));
		Assert.False (Get<EnemyAI> ("Enemy").enabled);
		Host.Run (2.5f);
		Assert.False (Shown ("CautionPanel"));
		Assert.True (Controls);
		Assert.True (Get<EnemyAI> ("Enemy").enabled);
	}

	[Fact]
	public void Caution_ClosesOnOtherLevels_AndIsNotShownTwiceInALevel ()
	{
		Play ();
		var player = GameObject.Find ("Player_").GetComponent<Animator> ();
		// (15,0,23) is 2 units from the animal at (15,0,25), inside its 4-unit sphere, and about
		// 15.1 from the enemy, outside its 6-unit one.
		Move ("Player_", 15, 23);
		Host.Run (0.1f);
		Assert.True (player.GetBool ("Close"));
		Assert.False (player.GetBool ("Kick"));
		Host.Run (4.1f);
		Assert.True (Get<AnimalEnemyAI> ("Animal").enabled);
		Assert.False (Shown ("CautionPanel"));

		// Back inside the enemy's sphere, the caution does not show again in this level.
		Move ("Player_", 0, 20);
		Host.Run (0.1f);
		Assert.False (Shown ("CautionPanel"));
		Assert.False (player.GetBool ("Close"));
	}

	[Fact]
	public void EnemyRun_FollowsItsTargetsKeepsTheLast_AndStopsWhilePaused ()
	{
		Play ();
		var enemy = Get<EnemyAI> ("Enemy");
		enemy.enabled = true;
		Host.Run (2);
		Assert.True (enemy.anim.GetBool ("run"));
		// The enemy heads for its first route point at z 40, so its z grows past 25.
		Assert.True (At ("Enemy").z > 25);

		GuiController.pause = true;
		// A short run lets the pause take effect before the position is sampled.
		Host.Run (0.3f);
		var stopped = At ("Enemy");
		Host.Run (1);
		Assert.Equal (stopped, At ("Enemy"));

		GuiController.pause = false;
		Host.Run (30);
		// Thirty seconds bring the enemy to its last route point, (30,0,60), and it stays there.
		Assert.True (Vector3.Distance (At ("Enemy"), enemy.target[2].position) < 1);
	}

	[Fact]
	public void AnimalRun_PlaysRunFollowsItsTargets_AndSetsTheTimeScaleFromPause ()
	{
		Play ();
		var animal = Get<AnimalEnemyAI> ("Animal");
		animal.enabled = true;
		// A time scale set from outside is overwritten: to 1 while unpaused and to 0 once paused.
		Time.timeScale = 0.5f;
		Host.Run (0.3f);
		Assert.Equal ("run", animal.anim.clip);
		Assert.Equal (1, Time.timeScale);
		Host.Run (15);
		// The route runs (30,25) then (45,10); its two legs total about 36 units.
		Assert.True (Vector3.Distance (At ("Animal"), animal.target[1].position) < 1);

		GuiController.pause = true;
		Host.Run (0.3f);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Walker_WalksItsPointsOnTheTerrainAndIsDestroyedAfterTheLast ()
	{
		Load ("MissionMode", 0);
		var walker = Get<AI> ("Walker");
		// Lifted to y 5, the walker is put back on the flat terrain at height 0 on the next frame.
		walker.transform.position = new Vector3 (-10, 5, 0);
		Host.Run (0.1f);
		Assert.Equal (0, At ("Walker").y);
		Assert.True (walker.GetComponent<Animator> ().GetBool ("run"));
		Host.Run (6);
		// After six seconds it is heading for its third point, index 2.
		Assert.Equal (2, walker.tempIndex);
		// Resume makes sure time runs at scale 1 for the rest of the route.
		Gui.BtnController ("Resume");
		Host.Run (4);
		// A destroyed object compares equal to null through the engine's == operator.
		Assert.True (walker == null);
		Assert.False (Shown ("Walker"));
	}

	[Fact]
	public void Dog_IsPlacedAtTheSpawnPoint_ChasesAndAttacksTheEnemy_SilentWhilePaused ()
	{
		ModeSelection.gameMode = "MissionMode";
		Host.Load ("GamePlay");
		// No frame has run yet, and the dog already stands at Instatiate_Point, (2,0,-2), once the
		// scene wakes.
		Assert.Equal (At ("Instatiate_Point"), At ("Dog"));

		Play ();
		var dog = GameObject.Find ("Dog");
		// The enemy is placed about 7 units from the dog.
		Move ("Enemy", 3, 5);
		Host.Run (0.5f);
		Assert.Equal ("run", dog.GetComponent<Animation> ().clip);
		Host.Run (3);
		Assert.Equal ("Attack", dog.GetComponent<Animation> ().clip);
		Assert.True (Vector3.Distance (At ("Dog"), At ("Enemy")) < 1);
		// The dog's AudioSource is on while it attacks, and pausing turns it off.
		Assert.True (dog.GetComponent<AudioSource> ().enabled);

		Gui.BtnController ("Pause");
		Host.Run (0.1f);
		Assert.False (dog.GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void Dog_InAttackModeFollowsTheFollowPointWhileTheEnemyIsFarOrGone ()
	{
		Play ();
		var dog = GameObject.Find ("Dog");
		// Far from the player, the dog runs to the follow point and then idles within its stop
		// distance of 1.5.
		Move ("Player_", -20, 0);
		Host.Run (0.5f);
		Assert.Equal ("run", dog.GetComponent<Animation> ().clip);
		Host.Run (8);
		Assert.Equal ("idle1", dog.GetComponent<Animation> ().clip);
		Assert.True (Vector3.Distance (At ("Dog"), At ("followPoint")) <= 1.5f);

		// With both Enemy-tagged objects destroyed, the dog still follows the player.
		UnityEngine.Object.Destroy (GameObject.Find ("Enemy"));
		UnityEngine.Object.Destroy (GameObject.Find ("Animal"));
		Move ("Player_", -20, 15);
		Host.Run (8);
		Assert.True (Vector3.Distance (At ("Dog"), At ("followPoint")) <= 1.5f);
	}

	[Fact]
	public void Ally_CatchesUpFromAfar_WalksWithTheWalkingPlayer_RunsOtherwise_StandsByNear_StopsOnMissionComplete ()
	{
		Play ();
		var ally = GameObject.Find ("Ally").GetComponent<Animation> ();
		var player = GameObject.Find ("Player_").GetComponent<Animation> ();
		Move ("Player_", 0, 15);
		// The ally's clip depends on the player's: Walk while the player walks, Run otherwise, and
		// Standby once it has caught up.
		player.Play ("walk");
		Host.Run (0.2f);
		Assert.Equal ("Walk", ally.clip);
		player.Play ("idle");
		Host.Run (0.2f);
		Assert.Equal ("Run", ally.clip);
		Host.Run (5);
		Assert.Equal ("Standby", ally.clip);

		// Once missionComplete is set, the ally stays put even as the player moves away.
		GuiController.missionComplete = true;
		Move ("Player_", 0, -15);
		var still = At ("Ally");
		Host.Run (1);
		Assert.Equal (still, At ("Ally"));
	}

	[Fact]
	public void FpsCounter_ShowsTheSmoothedFramesPerSecond ()
	{
		Play ();
		Host.Run (2);
		// Frames are a fixed 1/60 s, so the smoothed rate settles at 60.
		Assert.Equal ("60", Get<Text> ("FPSTxt").text);
	}

	[Fact]
	public void Example_PlaysFromTheMenuToTheChase ()
	{
		// Next makes Shepherd the chosen dog, "nobody here" checks the not-found message, and the
		// final wait lets the enemy start its run after the caution.
		Console.SetIn (new StringReader (string.Join ("\n",
			"MainMenu BtnController Play", "DogSelection BtnController Next", "DogSelection BtnController Select",
			"ModeSelection BtnController MissionMode", "LevelSelection BtnController LevelSelection1", "wait 8",
			"GameManager BtnController Start", "move Player_ 0 0 20", "nobody here", "wait 5")));
		Program.Main ();
		var text = output.ToString ();
		Assert.Contains ("[Menu] shown: DogSelection Shepherd", text);
		Assert.Contains ("ObjectiveText: Mission 1: chase the intruder off", text);
		Assert.Contains ("CautionText: C", text);
		Assert.Contains ("no object nobody is shown", text);
		// After the caution, the enemy has moved from z 25 to between 26 and 29.9, with run set.
		Assert.Matches (@"Enemy at \(0\.0, 0\.0, 2[6-9]\.\d\) run", text);
	}
}
