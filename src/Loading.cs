using UnityEngine;

public class Loading : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Loads in the background the scene named by LevelSelection_Script.loadedLevelName.
		Application.LoadLevelAsync (LevelSelection_Script.loadedLevelName);
	}
}
