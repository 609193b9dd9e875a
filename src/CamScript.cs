/*
 * Keeps this object at its starting world rotation, even when its parent turns.
 */
using UnityEngine;

public class CamScript : MonoBehaviour {
	
	Quaternion ang;
	
	private void Start () {
		ang = transform.rotation;
	}
	
	private void LateUpdate () {
		transform.rotation = ang;
	}
}
