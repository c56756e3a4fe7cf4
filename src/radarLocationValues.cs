/*
 * Lists nine fixed radar screen positions plus a custom option.
 */
using UnityEngine;

public enum radarLocationValues{
	topLeft,
	topCenter,
	topRight,
	middleLeft,
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom
}
