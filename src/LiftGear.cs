/*
 * Turns the object around X at 150 degrees per second, starting from (90, 90, 90) and wrapping
 * past 360.
 */
using UnityEngine;

public class LiftGear : MonoBehaviour {
	private Vector3 rot = new Vector3(90, 90, 90);

	void Update () {
		if(rot.x > 360.0f) {
			rot.x -= 360.0f;
		}
		rot.x += Time.deltaTime*150;
		transform.rotation = Quaternion.Euler(rot);
	}
}
