using UnityEngine;

/// <summary>
/// Pushes the rigidbody by device tilt, scaling accelerometer g units to meters per second squared.
/// </summary>
public class MenuWheel : MonoBehaviour {
	
	private void FixedUpdate () {
		rigidbody.AddForce(new Vector3(Input.acceleration.x,Input.acceleration.y,0)*9.81f,ForceMode.Acceleration);
	}
}
