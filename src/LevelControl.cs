/*
 * Runs a level. It times the run until DoComplete is called and reacts to the eject, restart and
 * pause flags. Eject ends driving and moves the camera onto the player, restart reloads rLevel,
 * and pause loads the Menu scene.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {
	
	public Transform camPos;
	public Transform playerPos;
	public string rLevel;
	public TextMesh completionText;
	public bool complete;
	
	float completionTimer;
	
	private void Start () {
		Globals.driving = true;
		complete = false;
		completionTimer = 0;
	}
	
	private void Update () {
		if (!complete) {
			completionTimer += Time.deltaTime;
		}
		if (Globals.driving && Globals.kEject) {
			Globals.driving = false;
			camPos.parent = playerPos;
			// Once parented, the camera sits 20 units back along the player's local z axis.
			camPos.localPosition = Vector3.forward * -20;
		}
		
		if (Globals.kRestart) {
			Application.LoadLevel(rLevel);
		}
		
		if (Globals.kPause) {
			// The flag is static, so it is cleared here; otherwise it would survive into the next
			// scene.
			Globals.kPause = false;
			Application.LoadLevel("Menu");
		}
	}
	
	public void DoComplete () {
		complete = true;
		Debug.Log("COMPLETED IN: "+completionTimer);
		// The cast applies to the timer before the division. For example, 125.7 seconds gives 125
		// / 60 = 2 minutes and 125 - 120 = 5 seconds.
		int mins = (int) completionTimer / 60;
		int secs = (int) completionTimer - (mins * 60);
		completionText.text = "Completed In: "+mins+"m:"+secs+"s";
	}
	
}
