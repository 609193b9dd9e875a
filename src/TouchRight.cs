/*
 * Uses the same finger tracking as TouchLeft, but maps the claimed touch only to Globals.kLeft or
 * kRight. Touches left of this object's screen x set left, and anything else sets right. With no
 * claimed finger, the Horizontal axis drives both flags.
 */
using UnityEngine;

public class TouchRight : MonoBehaviour {
		
	private int finger = -1;
	private Touch touch;

	void Update () {
		try {
			doTouchStart();
			doTouchEnd();
			doTouchControl();
		}
		catch {}
	}
	
	void doTouchStart() {
		if(Input.touchCount>0) {
			foreach(Touch tn in Input.touches) {
				if(tn.phase == TouchPhase.Began) {
					if(touchRect(tn)) {
						finger = tn.fingerId;
					}
				}
				// GetTouch takes an index, not a finger id, so the claimed finger's touch is kept here.
				if(tn.fingerId == finger) {
					touch = tn;
				}
			}
		}
		else
		{
			finger = -1;
		}
	}
	
	void doTouchEnd() {
		if(finger > -1 ) {
			if(touch.phase == TouchPhase.Ended) {
				finger = -1;
			}
		}
	}
	
	bool touchRect(Touch t) {
		return guiTexture.HitTest(t.position);		
	}
	
	void doTouchControl() {
		if(finger > -1 ) {
			// There is no dead band here, so a held touch always sets exactly one of the two
			// flags.
			if(touch.position.x < transform.position.x*Screen.width){
				Debug.Log(touch.position.x );
				Globals.kLeft = true;
				Globals.kRight = false;
			}
			else {
				Globals.kLeft = false;
				Globals.kRight =  true;
			}
		}
		else {
			Globals.kLeft = Input.GetAxis("Horizontal") < 0;
			Globals.kRight = Input.GetAxis("Horizontal") > 0;
		}
	}
}
