using UnityEngine;

/// <summary>
/// While driving, rotates this object about z by 10 degrees per frame, against the up or down flag.
/// </summary>
public class PedalSpin : MonoBehaviour {
	
	private int dir;
	int pedalSpeed = 10;
	
	
	private void Update () {
		if (Globals.kUp) {
			dir = 1;
		} else if (Globals.kDown) {
			dir = -1;
		} else {
			dir = 0;
		}
		
		
		// The step is per frame, so the spin speed depends on the frame rate.
		if (Globals.driving) transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles - new Vector3(0,0,dir*pedalSpeed));
	}
}
