using UnityEngine;

/// <summary>
/// The dog selection screen: Next and Previous step round the dogs, showing only the chosen one;
/// GuiController saves dogIndex as SelectDog.
/// </summary>
public class PlayerSelection_Script : MonoBehaviour
{
	public static int dogIndex;

	public GameObject[] dogs;
	public GameObject modeSelection;

	void Start ()
	{
		ShowDog ();
	}

	public void BtnController (string btnName)
	{
		switch (btnName) 
		{
		case "Next":
			dogIndex = (dogIndex + 1) % dogs.Length;
			ShowDog ();
			break;

		case "Previous":
			dogIndex = (dogIndex + dogs.Length - 1) % dogs.Length;
			ShowDog ();
			break;

		case "Select":
			modeSelection.SetActive (true);
			gameObject.SetActive (false);
			break;
		}
	}

	void ShowDog ()
	{
		for (int i = 0; i < dogs.Length; i++) 
		{
			dogs[i].SetActive (i == dogIndex);
		}
	}
}
