/*
 * Swings a hinge back and forth. Each physics step aims the joint spring at 45 or -45 degrees, and
 * the direction flips once the rotation's z passes 0.2 or -0.2.
 */
using UnityEngine;

public class BigHammer : MonoBehaviour {
	
	private HingeJoint hj;
	private JointSpring spring;
	private bool dir = true;
	
	void Start () {
		hj = (HingeJoint)GetComponent("HingeJoint");
		spring = hj.spring;
	}

	void FixedUpdate () {
		if(!dir) {	
			if(GetAngle(transform.rotation.z) > -0.2f) {
				spring.targetPosition = -45;
			}
			else {
				dir = true;
			}
		}
		else {
			if(GetAngle(transform.rotation.z) < 0.2f) {
				spring.targetPosition = 45;
			}
			else {
				dir = false;
			}
		}
		// JointSpring is a struct copy, so the edited value must be written back to the joint.
		hj.spring = spring;
	}
	
	private float GetAngle (float A) {
	    if (A > 180) {
	    	A-=360;
	    }
	    return A;
	}
}
