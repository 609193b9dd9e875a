/*
 * Tethers any LimbRagdoll it hits to this ball with a stiff spring joint, then stabs the limb.
 */
using UnityEngine;

public class SpikeBall : MonoBehaviour {
	
	void OnCollisionEnter(Collision col) {
		LimbRagdoll lr = (LimbRagdoll)col.gameObject.GetComponent("LimbRagdoll");
		if(lr != null) {
			SpringJoint j = (SpringJoint)col.gameObject.AddComponent("SpringJoint");
			j.connectedBody = rigidbody;
			j.spring = 50;
			j.maxDistance = 0;
			// A break force of 1 lets almost any pull tear the tether loose.
			j.breakForce = 1;
			lr.Stab();
		}
	}
}
