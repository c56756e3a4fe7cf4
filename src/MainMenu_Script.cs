/*
 * Main menu screen: Awake caches an interstitial ad and clears the endless-mode state, Start keeps
 * the screen awake and requests and shows ads, Escape quits, and buttons open the vehicle
 * selection panel or store pages.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu_Script : MonoBehaviour
{


	public GameObject BIKESelection;
	// Use this for initialization
	void  Awake ()
	{

		Chartboost.cacheInterstitial (CBLocation.Default);
		// Zeroing SelectLevel and levelCounter and dropping the order makes the next endless run
		// draw a new mission order.
		PlayerPrefs.SetInt ("SelectLevel", 0);
		GameManager.levelCounter = 0;
		GameManager.randomNumbers = null;
	}


	void Start ()
	{

		// The sleep setting is global, so it stays in effect in later scenes too.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		Chartboost.showInterstitial (CBLocation.Default);
	}

	void Update ()
	{
		
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		
	}
	
	public void BtnController (string btnName)
	{
		switch (btnName) 
		{
		case "Play":
			BIKESelection.SetActive (true);
			gameObject.SetActive (false);
			// Shows the loaded interstitial, then requests another so one is ready next time.
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
			break;
			
		case "Rate":
			string appUrl = "https://play.google.com/store/apps/details?id=com.example.missiongame";
			Application.OpenURL(appUrl);
			break;
			
		case "More":
			string link = "https://play.google.com/store/apps/developer?id=Example+Games";
			Application.OpenURL(link);
			break;
		}
	}
}
