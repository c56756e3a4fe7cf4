using UnityEngine;

/// <summary>
/// Enabled by GameManager in endless mode: shows the drawn mission's objects, and once the mission is
/// complete moves levelCounter on, so the next scene load plays the next mission of the order.
/// </summary>
public class EndlessHandler : MonoBehaviour
{
	public GameObject[] levels;

	private bool counted = false;

	void OnEnable ()
	{
		levels[PlayerPrefs.GetInt ("SelectLevel")].SetActive (true);
	}

	void Update ()
	{
		if (GuiController.missionComplete && !counted) 
		{
			counted = true;
			GameManager.levelCounter = (GameManager.levelCounter + 1) % GameManager.randomNumbers.Length;
		}
	}
}
