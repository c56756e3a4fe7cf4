using UnityEngine;

public class GameManager : MonoBehaviour {

	private int genPos;
	public static int[] randomNumbers;
	public static int levelCounter = 0;

	// Use this for initialization
	void Awake () {
	
		if (ModeSelection.gameMode == "EndlessMode") 
		{
		
			// A fresh order is drawn only when there is none, as the main menu leaves it.
			if(randomNumbers == null)
			{
				GenerateRandomOrder(10);
			}
			for (int i = 0; i < randomNumbers.Length; i++) 
			{
				Debug.Log(randomNumbers[i]);
			}

			// levelCounter picks the position in the shuffled order; the main menu resets it to 0.
			PlayerPrefs.SetInt ("SelectLevel", randomNumbers[levelCounter]);

			gameObject.GetComponent<EndlessHandler> ().enabled = true;
			gameObject.GetComponent<LevelHandler>().enabled = false;
		} 
		else if (ModeSelection.gameMode == "MissionMode") 
		{
			gameObject.GetComponent<EndlessHandler> ().enabled = false;
			gameObject.GetComponent<LevelHandler> ().enabled = true;
		}
	}
	/// <summary>
	/// Fills randomNumbers with 0..genPos-1 in random order; a repeated draw steps i back to retry
	/// that slot.
	/// </summary>
	void GenerateRandomOrder(int genPos)  // to generate nonrepeting mission numbers
	{
		randomNumbers = new int[genPos];
		for (int i = 0; i < randomNumbers.Length; i++) 
		{
			bool revalue = false;

			randomNumbers[i] = UnityEngine.Random.Range(0, genPos);
			
			for (int j = 0; j < i; j++) 
			{
				if(randomNumbers[j] == randomNumbers[i])
				{
					revalue = true;
					break;
				}  
			}
			
			if(revalue)
			{
				i--;
			}
		}
	}
}
