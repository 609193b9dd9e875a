/*
 * Drives a leg hinge from the Vertical and Horizontal input axes. Each physics step it picks a
 * spring target from jointNum and the input, then assigns the spring to the hinge joint on the
 * same object.
 */
using UnityEngine;

public class LegControl : MonoBehaviour {	
	
	JointSpring s;
	public int jointNum;
	
	int jointStrength = 20;
	
	private void Start () {
		s = new JointSpring();
		s.damper = 0;
	}		
	
	/// <summary>
	/// Vertical input wins over Horizontal. For example, Vertical up gives joint 1 a target of 10
	/// and joint 2 a target of -10. With no input the spring strength drops to 0, so the leg hangs
	/// loose. A jointNum other than 1 or 2 keeps its previous spring values while input is held.
	/// </summary>
	private void FixedUpdate () {
		if (Input.GetAxis("Vertical") > 0) {
			switch(jointNum) {
				case 1:
					s.spring = jointStrength;
					s.targetPosition = 10;
					break;
				case 2:
					s.spring = jointStrength;
					s.targetPosition = -10;
					break;
			}
		} else if (Input.GetAxis("Vertical") < 0) {
			switch(jointNum) {
				case 1:
					s.spring = jointStrength;
					s.targetPosition = 90;
					break;
				case 2:
					s.spring = jointStrength;
					s.targetPosition = -80;
					break;
			}
		} else if (Input.GetAxis("Horizontal") > 0) {
			switch(jointNum) {
				case 1:
					s.spring = jointStrength;
					s.targetPosition = 90;
					break;
				case 2:
					s.spring = jointStrength;
					s.targetPosition = -10;
					break;
			}
		} else if (Input.GetAxis("Horizontal") < 0) {
			switch(jointNum) {
				case 1:
					s.spring = jointStrength;
					s.targetPosition = 10;
					break;
				case 2:
					s.spring = jointStrength;
					s.targetPosition = -90;
					break;
			}
		} else {
			s.spring = 0;
			s.targetPosition = 0;
		}
		// JointSpring is a struct, so changes to s reach the joint only through this assignment.
		hingeJoint.spring = s;
	}
	
	private void OnJointBreak (float bF) {
		Debug.Log(bF);
		// Removing the script once the joint breaks stops later writes to the missing hinge.
		Destroy(this);
	}
	
}
