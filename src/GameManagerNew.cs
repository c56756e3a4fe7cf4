using UnityEngine;

/// <summary>
/// Only holds two canvas references assigned in the Inspector.
/// </summary>
public class GameManagerNew : MonoBehaviour {

	public GameObject ThirdPersonCanvas;
	public GameObject RCCCanvas;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
