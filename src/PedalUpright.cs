using UnityEngine;

/// <summary>
/// Each physics step copies vehicleRot's rotation onto this rigidbody, keeping it aligned with the
/// vehicle.
/// </summary>
public class PedalUpright : MonoBehaviour {
	
	public Transform vehicleRot;
	
	private void FixedUpdate () {
		rigidbody.rotation = vehicleRot.rotation;
	}
}
