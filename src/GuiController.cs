/*
 * Drives the in-game panels and the mission text, which is typed out one letter at a time. Start
 * clamps the stored level or mission index to the message array, shows the aim button above index
 * 5, resets the static state and starts TypeText, which builds currentWord letter by letter.
 * Update copies currentWord into both text labels, shows the bonus and coin total, and polls the
 * static gameOver and missionComplete flags to switch panels. Buttons route through BtnController
 * by name, which pauses and resumes play by setting Time.timeScale and enabling or disabling every
 * AudioSource.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiController : MonoBehaviour {

	
		public string[] message ;
		public string[] msgCaustion;
		public bool[] levelChecker;
		public AudioClip[] typingSound ;
		
		public GameObject MobileContoller;
		
	public GameObject AimButton;

		public GameObject Sound;
		public GameObject loadingPanel;
		public GameObject ObjectivePanel;
		public GameObject CautionPanel;
		public GameObject GamePlayPanel;
		public GameObject PausePanel;
		public GameObject GameOverPanel;
		public GameObject MissionCompletePanel;
		
		
		public Text cautionText;
		public Text objectiveText;
		public Text missionBonusText;
		public Text timeBonusText;
		public Text totalScoreText;
		public Text gameOverReasonText;
		
		
		private string currentWord = string.Empty;
		public float letterPause = 0.2f;
		
		public static bool gameOver = false;
		public static bool missionComplete = false;
		public static bool pause = false;
		
		private bool isMissionCompleteApear = false;
		
		
		public static string strGameOverReason;
		public int noOfEnemy;
		
		public AudioSource[] allAudioSources ;
		
		
		public void  Start ()
		{
			
			// On a null string, += starts from the first letter, since C# concatenation treats
			// null as empty.
			currentWord = null;
			
		if (ModeSelection.gameMode == "EndlessMode") 
		{

			// Keeps the index within message so TypeText can index it; with 10 messages a stored
			// 12 becomes 9.
			if (PlayerPrefs.GetInt ("SelectLevel") > message.Length - 1) 
			{
				PlayerPrefs.SetInt ("SelectLevel", message.Length - 1);
			}

			// Stored indexes 6 and up show the aim button; 0 to 5 hide it.
			if(PlayerPrefs.GetInt("SelectLevel") > 5)
			{
				AimButton.SetActive(true);
			}
			else
			{
				AimButton.SetActive(false);
			}
		} 
		else if (ModeSelection.gameMode == "MissionMode") 
		{
			if (PlayerPrefs.GetInt ("SelectMission") > message.Length - 1) 
			{
				PlayerPrefs.SetInt ("SelectMission", message.Length - 1);
			}

			if (PlayerPrefs.GetInt ("SelectMission") > 5) 
			{
				AimButton.SetActive (true);
			} 
			else 
			{
				AimButton.SetActive (false);
			}
		}
			
			// Static fields outlive scene loads, so flags from a previous run are cleared here;
			// TypeText sets timeScale again as it types.
			Time.timeScale = 1;
			pause = false;
			gameOver = false;
			missionComplete = false;
			isMissionCompleteApear = false;
			StartCoroutine(TypeText ());
			ObjectivePanel.SetActive(true);
			// Touch controls stay hidden while the objective types; the Start button turns them
			// back on.
			MobileContoller.GetComponent<Canvas>().enabled = false;
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		}
		
		
		
		// Caution Message
		public void CautionStart ()
		{
			
			currentWord = null;
			PlayerPrefs.SetInt("SelectDog",PlayerSelection_Script.dogIndex);
			Time.timeScale = 1;
			pause = false;
			gameOver = false;
			missionComplete = false;
			isMissionCompleteApear = false;
			
			StartCoroutine (CautionTypeText ());
			CautionPanel.SetActive (true);
			MobileContoller.GetComponent<Canvas>().enabled = false;
		}
		
		void FindEnemy ()
		{
			// When no object tagged Enemy remains, the message is typed again, appending to
			// whatever currentWord already holds.
			noOfEnemy = GameObject.FindGameObjectsWithTag ("Enemy").Length;
			if (noOfEnemy == 0) {
				StartCoroutine (TypeText ());
			}
			
			
		}
		
		void CheckGameEnd ()
		{
			// Game over wins when both flags are set, and each branch runs every frame while its
			// flag stays true.
			if (gameOver) {
				
				PausePanel.SetActive(false);
				ObjectivePanel.SetActive(false);
				GamePlayPanel.SetActive(false);
				GameOverPanel.SetActive (true);
				
			} else if (missionComplete) {
				
				PausePanel.SetActive(false);
				GamePlayPanel.SetActive(false);
				ObjectivePanel.SetActive(false);
				if (!isMissionCompleteApear)
				{
					isMissionCompleteApear = true;
					// The guard schedules the delayed dialog once; Invoke counts scaled time, so
					// it waits 6.5 seconds of unpaused play.
					Invoke ("MissionCompleteDialogueApear", 6.5f);
				}
			}
			
			
		}
		
		
		void StopAllAudio (){
			
			
			// Disables rather than pauses each AudioSource; PlayAllAudio re-enables all of them,
			// including ones that were off before.
			allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
			foreach (AudioSource audios in allAudioSources) {
				audios.enabled = false;
			}
			
		}
		
		
		void PlayAllAudio (){
			
			allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
			foreach (AudioSource audios in allAudioSources) {
				audios.enabled = true;
			}
			
		}

		void  MissionCompleteDialogueApear (){
			
			
			MissionCompletePanel.SetActive(true);
			
			
		}
		
		
		
		/// <summary>
		/// Adds one letter per step with letterPause seconds of scaled time between steps;
		/// timeScale is 1 while typing and becomes 0 on the last letter, freezing play until the
		/// Start button restores it. An empty message gives no steps and leaves timeScale as it
		/// was.
		/// </summary>
		IEnumerator TypeText () {
			
			
			if (ModeSelection.gameMode == "EndlessMode") 
			{
				foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray()) {
					currentWord += letter;
					if (currentWord.Length == message[PlayerPrefs.GetInt("SelectLevel")].Length) 
					{
						Time.timeScale = 0;
					} 
					else 
					{
						Time.timeScale = 1;
					}
					yield return 0;
					yield return new WaitForSeconds (letterPause);
				}
			} 
			else if (ModeSelection.gameMode == "MissionMode") 
			{
				foreach (char letter in message[PlayerPrefs.GetInt("SelectMission")].ToCharArray()) {
					currentWord += letter;
					if (currentWord.Length == message[PlayerPrefs.GetInt("SelectMission")].Length) 
					{
						Time.timeScale = 0;
					} 
					else 
					{
						Time.timeScale = 1;
					}
					yield return 0;
					yield return new WaitForSeconds (letterPause);
				}
			}
			
			
		}
		
		
		
		
		// Cautuion Messages
		
		IEnumerator CautionTypeText ()
		{
			// Same timing as TypeText, over msgCaustion instead of message.
			if (ModeSelection.gameMode == "EndlessMode") 
			{
				foreach (char letter in msgCaustion[PlayerPrefs.GetInt("SelectLevel")].ToCharArray()) {
					currentWord += letter;
					if (currentWord.Length == msgCaustion[PlayerPrefs.GetInt("SelectLevel")].Length) 
					{
						Time.timeScale = 0;
					} 
					else 
					{
						Time.timeScale = 1;
					}
					yield return 0;
					yield return new WaitForSeconds (letterPause);
				}
			} 
			else if (ModeSelection.gameMode == "MissionMode") 
			{
				foreach (char letter in msgCaustion[PlayerPrefs.GetInt("SelectMission")].ToCharArray()) {
					currentWord += letter;
					if (currentWord.Length == msgCaustion[PlayerPrefs.GetInt("SelectMission")].Length) 
					{
						Time.timeScale = 0;
					} 
					else 
					{
						Time.timeScale = 1;
					}
					yield return 0;
					yield return new WaitForSeconds (letterPause);
				}
			}
			
		}
		
		
		
		
		void  HideObjectivePanel (){
			
			ObjectivePanel.SetActive(false);
		}
		
		// Update is called once per frame
		void Update () {
			
			// Both labels show currentWord, so whichever panel is active displays the text being
			// typed.
			objectiveText.text = currentWord;
			cautionText.text = currentWord;
			missionBonusText.text = MissionComplete.missionCompleteBonus+"";
			totalScoreText.text = PlayerPrefs.GetInt("TotalCoins")+"";
			
			CheckGameEnd ();
		}
		
		
		
		
		public  void BtnController (string btnName)
		{
			
			if (btnName == "Pause") 
			{ 
				
				// Pause freezes play through timeScale 0 and silences audio, then shows an ad.
				PausePanel.SetActive (true);
				MobileContoller.GetComponent<Canvas>().enabled = false;
				pause = true;
				Time.timeScale = 0;
			StopAllAudio();

			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZVideoAd.Show ();
				Debug.Log ("Heyzapp Shown!");
			} else {
				Heyzap.HZInterstitialAd.Show ();
			}
				
			}
			
			// GameObject.Find skips inactive objects, so Start only acts while the PanelObjective
			// object is active.
			if (GameObject.Find ("PanelObjective")) {
				
				if (btnName == "Start") {
					Time.timeScale = 1;
					ObjectivePanel.SetActive (false);
					MobileContoller.GetComponent<Canvas>().enabled = true;
				}
			}
			
			if (btnName == "Resume") {
				pause = false;
				PausePanel.SetActive (false);
				
				MobileContoller.GetComponent<Canvas>().enabled = true;
				
				Time.timeScale = 1;
			PlayAllAudio();
				
				
			} 
			
			else if (btnName == "Restart")
			{
				// timeScale persists across scene loads, so it is reset to 1 before reloading.
				Time.timeScale = 1;
				SceneManager.LoadScene (SceneManager.GetActiveScene().name);
			} else if (btnName == "Menu")
			{
				Time.timeScale = 1;
				SliderController.dogSelection = false;
				loadingPanel.SetActive (true);
				SceneManager.LoadScene ("Menu");
			}
		}
	}
