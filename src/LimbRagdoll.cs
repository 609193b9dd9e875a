/*
 * Joins a body part to conLimb with a sprung, limited, breakable hinge. In ragdoll mode it steers
 * the spring target from the direction flags. Limits and targets are offset by the starting angle
 * between the two parts, so they are measured from the pose in the scene. Once the hinge is gone,
 * hidden blood objects on both parts are switched on.
 */
using UnityEngine;

public class LimbRagdoll : MonoBehaviour {
	
	public bool hasHinge = true;
	public int limbNo;
	public Rigidbody conLimb;
	
	private float angleOffset;
	
	private HingeJoint rj;
	
	public GameObject bloodPart;
	GameObject bp;
	GameObject bp2;
	public Vector3 anchorPos;
	JointSpring js;
	public float strength;
	public int upPos; public int downPos; public int leftPos; public int rightPos;
	JointLimits jl;
	public int minLimit;
	public int maxLimit;
	public float bForce;
	public float bTorque;
	public bool isReliant;
	public HingeJoint relyOn;
	
	private void Start () {
		if (hasHinge) {
			// DeltaAngle returns the signed shortest difference. For example, z angles of 350 and
			// 10 give 20, not -340.
			angleOffset = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, conLimb.gameObject.transform.rotation.eulerAngles.z);
			limbJoin();
		}
	}
	
	private void limbJoin() {
		rj = gameObject.AddComponent("HingeJoint") as HingeJoint;
		rj.connectedBody = conLimb;
		rj.anchor = anchorPos;
		rj.axis = Vector3.forward;
		
		// js and jl are struct fields left at their defaults except for what is set here. js is
		// reused later, so this spring strength carries over into every new target.
		js.spring = strength;
		rj.spring = js;
		rj.useSpring = true;
		
		jl.min = minLimit + angleOffset;
		jl.max = maxLimit + angleOffset;
		rj.limits = jl;
		rj.useLimits = true;
		
		rj.breakForce = bForce;
		
		if (Globals.SETblood && bloodPart != null) {
			// The blood objects start hidden and are parented so each one rides along with its
			// part until the hinge is gone.
			bp = (GameObject)Instantiate(bloodPart,transform.position,Quaternion.identity);
			bp.transform.parent = transform;
			bp.SetActive(false);
		
			bp2 = (GameObject)Instantiate(bloodPart,transform.position,Quaternion.identity);
			bp2.transform.parent = conLimb.transform;
			bp2.SetActive(false);
		}
	}
	
	private void FixedUpdate () {
		
		if (rj == null) { //JOINT BROKEN
			// Blood exists only if limbJoin made it; a limb without a hinge has none.
			if (bp != null) {
				bp.SetActive(true);
				if (conLimb != null) {
					bp2.SetActive(true);
				}
			}
		} else {
			// A hinge whose connected body was destroyed is removed, which sends the next step
			// into the broken branch above.
			if (rj.connectedBody == null) {
				Destroy(rj);
			}
		}
		
		
		if (Globals.driving && rj != null) {
			// While driving, a reliant limb keeps its spring only while relyOn still exists.
			// relyOn reads null once that joint has been destroyed.
			if (isReliant) {
				if (relyOn!=null) {
					rj.useSpring = true;
				} else {
					rj.useSpring = false;
				}
			}
		}
		
		if (!Globals.driving && rj!=null && rj.connectedBody != null) {
			// Up has priority over down, then right, then left. With no direction held, the spring
			// is turned off and the limb goes limp.
			if (Globals.kUp) {
				js.targetPosition = upPos + angleOffset;
				rj.spring = js;
				rj.useSpring = true;
			} else if (Globals.kDown) {
				js.targetPosition = downPos + angleOffset;
				rj.spring = js;
				rj.useSpring = true;
			} else if (Globals.kRight) {
				js.targetPosition = rightPos + angleOffset;
				rj.spring = js;
				rj.useSpring = true;
			} else if (Globals.kLeft) {
				js.targetPosition = leftPos + angleOffset;
				rj.spring = js;
				rj.useSpring = true;
			} else {
				rj.useSpring = false;
			}
		} 
			
	}
	
	public void Stab ()	{
		// Destroying the hinge leads to the same blood handling as a break, on the next physics
		// step.
		if (rj != null) Destroy(rj);
	}
}
