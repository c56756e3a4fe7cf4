/*
 * Shows the mission selection menu and records the chosen mission. Every frame ShowUnlockedLevels
 * reads the persisted flags Level1 to Level16 and swaps each locked button for its unlocked twin,
 * so the two button arrays need at least 16 entries in matching order. A level button stores its
 * zero-based index as SelectMission and sets loadedLevelName, which Loading passes to an async
 * scene load, then shows the loading object and hides this menu. MissionComplete writes the Level
 * flags this screen reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class LevelSelection_Script : MonoBehaviour {

	public GameObject[] UnLockedButton;
	public GameObject[] LockedButton;
	public GameObject loading;
	public GameObject menuObj;

	public static string loadedLevelName;
	static Dictionary<string,int> db;

	// Use this for initialization
	void Start () 
	{
		// Starts with every unlocked button hidden; ShowUnlockedLevels shows those whose flag is set.
		for (int i = 0; i < UnLockedButton.Length; i++) 
		{
			UnLockedButton[i].SetActive(false);
		}

		// The second argument turns test mode off.
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polling each frame picks up flags written while the menu is open, at the cost of sixteen
		// PlayerPrefs reads per frame.
		ShowUnlockedLevels ();
	}

	void ShowUnlockedLevels ()
	{
		
		// GetInt returns 0 for a missing key, so level 1 shows unlocked on a fresh install as well
		// as when set to 1.
		if (PlayerPrefs.GetInt ("Level1") == 0 || PlayerPrefs.GetInt ("Level1") == 1) 
		{
			
			UnLockedButton[0].SetActive (true);
			LockedButton[0].SetActive(false);
		}
		
		// Later levels need an explicit 1, and each key number is one more than its array index:
		// Level2 maps to index 1.
		if (PlayerPrefs.GetInt ("Level2") == 1) 
		{
			UnLockedButton[1].SetActive (true);
			LockedButton[1].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level3") == 1) 
		{
			UnLockedButton[2].SetActive (true);
			LockedButton[2].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level4") == 1) 
		{
			UnLockedButton[3].SetActive (true);
			LockedButton[3].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level5") == 1) 
		{
			UnLockedButton[4].SetActive (true);
			LockedButton[4].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level6") == 1) 
		{
			UnLockedButton[5].SetActive (true);
			LockedButton[5].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level7") == 1) 
		{
			UnLockedButton[6].SetActive (true);
			LockedButton[6].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level8") == 1) 
		{
			UnLockedButton[7].SetActive (true);
			LockedButton[7].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level9") == 1) 
		{
			UnLockedButton[8].SetActive (true);
			LockedButton[8].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level10") == 1) 
		{
			UnLockedButton[9].SetActive (true);
			LockedButton[9].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level11") == 1) 
		{
			
			UnLockedButton[10].SetActive (true);
			LockedButton[10].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level12") == 1) 
		{
			UnLockedButton[11].SetActive (true);
			LockedButton[11].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level13") == 1) 
		{
			UnLockedButton[12].SetActive (true);
			LockedButton[12].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level14") == 1) 
		{
			UnLockedButton[13].SetActive (true);
			LockedButton[13].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level15") == 1) 
		{
			UnLockedButton[14].SetActive (true);
			LockedButton[14].SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("Level16") == 1) 
		{
			UnLockedButton[15].SetActive (true);
			LockedButton[15].SetActive(false);
		}
	}

	public void BtnController (string btnName)
	{

		// Set for every button, Back included, so Loading always reads the gameplay scene name.
		loadedLevelName = "GamePlay";

		switch (btnName) 
		{
		// LevelSelectionN stores N minus 1, e.g. LevelSelection3 stores 2, which GuiController and
		// MissionComplete read as the current mission.
		case "LevelSelection1":
			PlayerPrefs.SetInt ("SelectMission", 0);
			loading.SetActive(true);
			gameObject.SetActive (false);
			break;

		case "LevelSelection2":
			PlayerPrefs.SetInt ("SelectMission", 1);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection3":
			PlayerPrefs.SetInt ("SelectMission", 2);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection4":
			PlayerPrefs.SetInt ("SelectMission", 3);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection5":
			PlayerPrefs.SetInt ("SelectMission", 4);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection6":
			PlayerPrefs.SetInt ("SelectMission", 5);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection7":
			PlayerPrefs.SetInt ("SelectMission", 6);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection8":
			PlayerPrefs.SetInt ("SelectMission", 7);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection9":
			PlayerPrefs.SetInt ("SelectMission", 8);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection10":
			PlayerPrefs.SetInt ("SelectMission", 9);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection11":
			PlayerPrefs.SetInt ("SelectMission", 10);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection12":
			PlayerPrefs.SetInt ("SelectMission", 11);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection13":
			PlayerPrefs.SetInt ("SelectMission", 12);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection14":
			PlayerPrefs.SetInt ("SelectMission", 13);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection15":
			PlayerPrefs.SetInt ("SelectMission", 14);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "LevelSelection16":
			PlayerPrefs.SetInt ("SelectMission", 15);
			loading.SetActive(true);
			gameObject.SetActive (false);
			
			break;

		case "Back":
		
			// Back returns to the main menu object without storing a mission.
			menuObj.SetActive (true);
			gameObject.SetActive(false);
			break;

		}

		// Runs after any button, Back and unmatched names included.
		UnityEngine.Advertisements.Advertisement.Show();
		// Logs the 1-based level and its flag, e.g. SelectMission 2 logs Unlocked Level3= followed
		// by the Level3 value.
		Debug.Log ("Unlocked Level" + (PlayerPrefs.GetInt ("SelectMission") + 1) + "=" + PlayerPrefs.GetInt ("Level" + (PlayerPrefs.GetInt ("SelectMission") + 1)));
	}

	public void Back ()
	{
		// Loads the Menu scene by name, unlike the Back case, which only swaps panels.
		Application.LoadLevel ("Menu");
	}

	void Level_Locked_UnLocked ()
	{
		// Sets Level2 to LevelN to 1, N being UnLockedButton.Length; Level1 needs no flag, so this
		// opens every level.
		for (int i = 2 ;i <= UnLockedButton.Length; i++) 
		{
			
			PlayerPrefs.SetInt ("Level" + (i), 1);
			
		}
	}
}
