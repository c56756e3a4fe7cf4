/*
 * Pays a mission bonus into the persisted TotalCoins and unlocks the next mission each time its
 * object is enabled, so enabling it twice pays twice and advances twice. The bonus depends on the
 * stored SelectMission index, from 250 for index 0 up to 2500 for indexes 10 and 11, and stays in
 * the static missionCompleteBonus for GuiController to display.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour
{
	/// <summary>
	/// Holds the last award only; it is not a running total.
	/// </summary>
	public static int missionCompleteBonus;
	
	
	void OnEnable ()
	{
		// Reset first, so indexes 12 to 15, which have no listed bonus, show 0 instead of an
		// earlier award.
		missionCompleteBonus = 0;

		if (PlayerPrefs.GetInt ("SelectMission") == 0) {
			missionCompleteBonus = 250;
			// Adds to the stored total: 1000 coins plus the 250 of index 0 stores 1250.
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 1) {
			missionCompleteBonus = 500;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 2) {
			missionCompleteBonus = 600;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 3) {
			missionCompleteBonus = 750;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 4) {
			missionCompleteBonus = 800;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 5) {
			missionCompleteBonus = 1000;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 6) {
			missionCompleteBonus = 1100;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 7) {
			missionCompleteBonus = 1200;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 8) {
			missionCompleteBonus = 1500;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 9) {
			missionCompleteBonus = 2000;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 10) {
			missionCompleteBonus = 2500;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt ("SelectMission") == 11) {
			missionCompleteBonus = 2500;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		}
		
		
		
		// Advances SelectMission, then unlocks the next 1-based key: finishing index 2 sets
		// SelectMission to 3 and Level4 to 1. The last of the 16 missions, index 15, has no next.
		if (PlayerPrefs.GetInt ("SelectMission") < 15) {
			// After this, a restart in GuiController types the next mission's message, as its
			// Start reads SelectMission.
			PlayerPrefs.SetInt ("SelectMission", PlayerPrefs.GetInt ("SelectMission") + 1);
			PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("SelectMission") + 1), 1);
			
			Debug.Log ("Mission Complete Called Time");
		}
		
		
	}
	
	
	
	
}
