/*
 * At start, makes the rigidbody kinematic when isFrozen is set and dynamic otherwise.
 */
using UnityEngine;

public class PhysObj : MonoBehaviour {

	public bool isFrozen = false;
	
	void Start () {
		if(isFrozen) {
			rigidbody.isKinematic = true;
		}
		else {
			rigidbody.isKinematic = false;
		}
	}
}
