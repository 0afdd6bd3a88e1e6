/*
 * Spins this transform about z by −180 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class RotateLoadingIcon : MonoBehaviour {
	
	void Update () {
		transform.Rotate(0,0,-180*Time.deltaTime);
	}
}
