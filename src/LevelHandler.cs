using UnityEngine;

/// <summary>
/// Enabled by GameManager in mission mode: shows the chosen mission's objects.
/// </summary>
public class LevelHandler : MonoBehaviour
{
	public GameObject[] levels;

	void OnEnable ()
	{
		levels[PlayerPrefs.GetInt ("SelectMission")].SetActive (true);
	}
}
