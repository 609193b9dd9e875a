using UnityEngine;

/// <summary>
/// Drives a wheel's hinge motor from the up, down and action flags while driving. Action brakes by
/// targeting zero velocity with free spin off and switching to brMat. Otherwise up or down spin the
/// wheel at accelSpeed, and with no input the wheel coasts.
/// </summary>
public class WheelControl : MonoBehaviour {
	
	public PhysicMaterial drMat;
	public PhysicMaterial brMat;
	public float accelSpeed;
	
	private int dir;
	private bool braking;
	
	private HingeJoint j;
	private JointMotor jm;
	
	private void Start () {
		j = gameObject.GetComponent("HingeJoint") as HingeJoint;
		jm = new JointMotor();
		// Motor force is copied from the joint set up in the scene; later code changes only the
		// target velocity and free spin.
		jm.force = hingeJoint.motor.force;
		jm.freeSpin = true;
	}
	
	private void FixedUpdate () {
		
		braking = Globals.kAction;
		
		if (Globals.kUp) {
			dir = 1;
		} else if (Globals.kDown) {
			dir = -1;
		} else {
			dir = 0;
		}
		
		// Once Snap destroys the joint, j reads null and the motor is no longer touched.
		if (j!=null) {
		if (Globals.driving) {
			if (braking) {
				jm.targetVelocity = 0;
				// A free-spinning motor never slows the wheel, so braking turns free spin off.
				jm.freeSpin = false;
				hingeJoint.motor = jm;
				hingeJoint.useMotor = true;
				collider.material = brMat;
			} else {
				collider.material = drMat;
				if (dir != 0) {
					// The sign is flipped, so up with an accelSpeed of 500 targets -500 degrees
					// per second.
					jm.targetVelocity = -dir * accelSpeed;
					jm.freeSpin = true;
					hingeJoint.motor = jm;
					hingeJoint.useMotor = true;
				} else {
					hingeJoint.useMotor = false;
				}
			}
		} else {
			// Leaving driving mode turns the motor off, so the wheel is no longer powered.
			hingeJoint.useMotor = false;
		}
		}
	}
	
	public void Snap() {
		if (j != null) Destroy(j);
	}
}
