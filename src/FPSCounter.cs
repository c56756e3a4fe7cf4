/*
 * Keeps an exponential moving average of frame time, weight 0.1, and shows its reciprocal as
 * frames per second on a text label.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPSCounter : MonoBehaviour
{
	public float deltaTime = 0.0f;

	public GameObject FPS;

	private	void Start()
	{
		FPS = GameObject.Find ("FPSTxt");
	}

	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		float fps = 1.0f / deltaTime;

		FPS.GetComponent<Text>().text = fps.ToString("###");
	}
}
