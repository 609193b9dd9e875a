using UnityEngine;

/// <summary>
/// Turns a GUITexture button into one input flag chosen by id. Each Update it claims a finger that
/// starts a touch on the button, and releases it when that touch ends or no touches remain. The
/// flag is true while a finger is claimed; otherwise it comes from keyboard or axis input.
/// </summary>
public class TouchActions : MonoBehaviour {
	
	public int id;
	private int finger = -1; //unclaimed
	private Touch touch;
    
	private void Update () {
		// Any exception in these steps is swallowed. If one is thrown, the flag is not updated
		// that frame and keeps its last value.
		try { 
			doTouchStart();
			doTouchEnd();
			doTouchControl();
		} catch {}
	}
	
	private void doTouchStart () {
		if (Input.touchCount > 0) {
			foreach (Touch t in Input.touches) {
				// A later touch that begins on the button replaces the claim, so the newest finger
				// owns it.
				if (t.phase == TouchPhase.Began && touchRect(t)) {
					finger = t.fingerId; //claim
				}
				// GetTouch takes an index, not a finger id, so the claimed finger's touch is kept here.
				if (t.fingerId == finger) touch = t;
			}
		} else {
			finger = -1;
		}
	}
	
	private void doTouchEnd () {
		if (finger > -1) {
			// touch is the last copy stored for the claimed finger, so seeing Ended there frees
			// the button.
			if (touch.phase == TouchPhase.Ended) {
				finger = -1;
			}
		}
	}
		
	private bool touchRect (Touch t) {		
		return guiTexture.HitTest(t.position);
	}
	
	private void doTouchControl() {
		switch (id) {
			case 0: //action
				if (finger > -1) Globals.kAction = true; else Globals.kAction = Input.GetAxis("Action")>0;
				break;
			case 1: //eject
				if (finger > -1) Globals.kEject = true; else Globals.kEject = Input.GetButton("Eject");
				break;
			case 2: //pause
				// GetKeyDown is true only on the frame Escape goes down, so keyboard pause lasts
				// one frame.
				if (finger > -1) Globals.kPause = true; else Globals.kPause = Input.GetKeyDown(KeyCode.Escape);
				break;
			case 3: //restart
				if (finger > -1) Globals.kRestart = true; else Globals.kRestart = Input.GetButton("Restart");
				break;
			
		}
	}
	
}
