/*
 * Replaces world gravity inside the trigger with a 9.81 acceleration along this object's negative
 * up axis. Normal gravity returns when the body leaves.
 */
using UnityEngine;

public class GraviFloor : MonoBehaviour {

	void OnTriggerStay(Collider coll) {
		coll.rigidbody.useGravity = false;
		coll.rigidbody.AddForce(transform.up*-9.81f, ForceMode.Acceleration);
	}

	void OnTriggerEnter(Collider coll) {
		coll.rigidbody.useGravity = false;
	}
	
	void OnTriggerExit(Collider coll) {
		coll.rigidbody.useGravity = true;
	}
}
