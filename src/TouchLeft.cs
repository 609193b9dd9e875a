/*
 * Maps a touch on this GUI texture to the shared Globals direction flags. Each frame a finger
 * whose touch began on the texture is claimed and its Touch stored, and it is released on Ended.
 * The position relative to this object then sets the flags: up or down only while driving, and up,
 * down, left or right otherwise. With no claimed finger, the keyboard axes are used instead.
 */
using UnityEngine;

public class TouchLeft : MonoBehaviour {
	private int finger = -1;
	private Touch touch;

	void Update () {
		try {
			doTouchStart();
			doTouchEnd();
		
			if(Globals.driving) {
				doTouchControl();
			}
			else {
				doTouchControlRagdoll();
			}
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
			// Lifting every finger releases the claim even if Ended was never seen.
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
			// Scaling the object's 0..1 height by Screen.height gives the pixel row that touch
			// positions are compared against.
			if(touch.position.y > transform.position.y*Screen.height){
				Globals.kUp = true;
				Globals.kDown = false;
			}
			else {		
				Globals.kUp = false;
				Globals.kDown = true;
			}
		}
		else {
			Globals.kUp = Input.GetAxis("Vertical") > 0;
			Globals.kDown = Input.GetAxis("Vertical") < 0;
		}
	}
	
	void doTouchControlRagdoll() {
		if(finger > -1 ) {
			// A band of 8% of screen height lies on each side of the object. For example, with a
			// 1000-pixel screen and y 0.2, touches between rows 120 and 280 set neither up nor
			// down and fall through to the left/right test, which uses a 5% width band.
			if(touch.position.y > transform.position.y*Screen.height+Screen.height*0.08f){
				Globals.kUp = true;
				Globals.kDown = false;
			}
			else if(touch.position.y < transform.position.y*Screen.height-Screen.height*0.08f) {
				Globals.kUp = false;
				Globals.kDown = true;
			}
			else {
				Globals.kUp = false;
				Globals.kDown = false;
			
				if(touch.position.x < transform.position.x*Screen.width-Screen.width*0.05f) {
					Debug.Log(touch.position.x);
					Globals.kLeft = true;
					Globals.kRight = false;
				}
				else if(touch.position.x > transform.position.x*Screen.width+Screen.width*0.05f) {
					Globals.kLeft = false;
					Globals.kRight = true;
				}
				else {
					Globals.kLeft = false;
					Globals.kRight = false;
				}
			}
		}
		else {
			Globals.kUp = Input.GetAxis("Vertical") > 0;
			Globals.kDown = Input.GetAxis("Vertical") < 0;
			Globals.kRight = Input.GetAxis("Horizontal") > 0;
			Globals.kLeft = Input.GetAxis("Horizontal") < 0;
		}
	
	}
}
