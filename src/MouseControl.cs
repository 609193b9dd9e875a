using UnityEngine;

/// <summary>
/// Drags the rigidbody with the mouse. Pressing records a start point, and while the button is held
/// each physics step pushes by the offset from that point, with x cut to a third.
/// </summary>
public class MouseControl : MonoBehaviour {
	
	bool isDown;
	Vector2 clickPosA;
	Vector2 clickPosB;
	Vector2 diff;
	
	private void Update () {
		if (Input.GetMouseButtonDown(0)) {
			isDown = true;
			clickPosA = Input.mousePosition;
			Debug.Log("Mouse Pressed @ "+clickPosA);
		}
		if (Input.GetMouseButtonUp(0)) {
			isDown = false;
			Debug.Log("Mouse UnPressed");
		}
	}
	
	private void FixedUpdate () {
		if (isDown) {
			clickPosB = Input.mousePosition;
			diff = clickPosB - clickPosA; 
			Debug.Log("forc-ing: "+diff);
			// For example, dragging 90 right and 30 up pushes with (30, 30, 0).
			rigidbody.AddForce(new Vector3(diff.x/3,diff.y,0));
		}
	}
	
}
