/*
 * While ragdolling with action held, a hand touching any object not tagged PlayerJoint attaches to
 * it with a sprung hinge. Releasing action destroys that hinge.
 */
using UnityEngine;

public class HandGrab : MonoBehaviour {
	
	private HingeJoint hj;
	
	private void FixedUpdate () {
		if (!Globals.driving && !Globals.kAction && hj!=null) Destroy(hj);
	}
	
	private void OnCollisionStay (Collision coll) {
		if (!Globals.driving && Globals.kAction) {
			if (hj == null && coll.gameObject.tag != "PlayerJoint") {
				// Only one hinge exists at a time, because hj stays set until FixedUpdate destroys
				// it. If the other object has no rigidbody, the hinge holds to the world.
				hj = gameObject.AddComponent("HingeJoint") as HingeJoint;
				if (coll.gameObject.rigidbody) hj.connectedBody = coll.gameObject.rigidbody;
				hj.axis = Vector3.forward;
				JointSpring js = new JointSpring();
				js.spring = 3f;
				hj.spring = js;
				hj.useSpring = true;
			}
		}
	}
}
