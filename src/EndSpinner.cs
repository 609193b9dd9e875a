/*
 * Spins the object around Y at 50 degrees per second, wrapping the angle after it passes 360.
 */
using UnityEngine;

public class EndSpinner : MonoBehaviour {
	private Vector3 rot = new Vector3();

	void Update () {
		if(rot.y > 360.0f) {
			rot.y -= 360.0f;
		}
		rot.y += Time.deltaTime*50;
		transform.rotation = Quaternion.Euler(rot);
	}
}
