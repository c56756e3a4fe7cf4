using UnityEngine;

public class SliderController : MonoBehaviour
{
	// GuiController's Menu button clears it; nothing reads it yet.
	public static bool dogSelection;
}
