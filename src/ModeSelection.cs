using UnityEngine;

/// <summary>
/// The mode selection screen: endless mode goes straight to the loading screen, mission mode to the
/// level selection. GameManager and GuiController read gameMode.
/// </summary>
public class ModeSelection : MonoBehaviour
{
	public static string gameMode;

	public GameObject loading;
	public GameObject levelSelection;

	public void BtnController (string btnName)
	{
		switch (btnName) 
		{
		case "EndlessMode":
			gameMode = "EndlessMode";
			LevelSelection_Script.loadedLevelName = "GamePlay";
			loading.SetActive (true);
			gameObject.SetActive (false);
			break;

		case "MissionMode":
			gameMode = "MissionMode";
			levelSelection.SetActive (true);
			gameObject.SetActive (false);
			break;
		}
	}
}
