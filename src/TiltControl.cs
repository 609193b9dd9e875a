using UnityEngine;

/// <summary>
/// While driving, the right or left flag adds torque about z to tilt the body. Torque is added only
/// while the spin in that direction is under maxSpeed.
/// </summary>
public class TiltControl : MonoBehaviour {
	
	private float maxSpeed = 5.0f;
	private float rotSpeed = 30f;
	
	private void Start () {
	}
	
	private void FixedUpdate () {
		if (Globals.driving) {
			if (Globals.kRight) {
				// Right adds negative z torque, so its limit is checked against -maxSpeed.
				if (rigidbody.angularVelocity.z > -maxSpeed) {
					rigidbody.AddTorque(Vector3.forward * -rotSpeed);
				}
			} else if (Globals.kLeft) {
				if (rigidbody.angularVelocity.z < maxSpeed) {
					rigidbody.AddTorque(Vector3.forward * rotSpeed);
				}
			}
		}
	}
}
