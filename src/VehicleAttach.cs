using UnityEngine;

/// <summary>
/// Places a rider part at the offset and z rotation that VehicleInfo gives for limbNo. If the part
/// grabs and the vehicle has the matching rigidbody, the part holds it with a hinge limited to plus
/// or minus 5 degrees. The hinge is destroyed once driving ends or Snap is called.
/// </summary>
public class VehicleAttach : MonoBehaviour {
	
	public bool hasGrabPart;
	public int limbNo;
	
	private VehicleInfo vehInfo;
	private HingeJoint vj;
	private Rigidbody grabPart;
	
	
	private void Start () {
		// This needs an object tagged Vehicle with a VehicleInfo component in the scene at start.
		GameObject go = GameObject.FindWithTag("Vehicle");
		vehInfo = go.GetComponent("VehicleInfo") as VehicleInfo;
		// Position is set relative to the parent, while rotation is set in world space.
		transform.localPosition = vehInfo.getPos(limbNo);
		transform.rotation = Quaternion.Euler(Vector3.forward * vehInfo.getRot(limbNo));
		grabPart = vehInfo.getRB(limbNo);
		if (hasGrabPart && grabPart != null) CreateJoint();
	}
	
	private void CreateJoint() {
		vj = gameObject.AddComponent("HingeJoint") as HingeJoint;
		vj.connectedBody = grabPart;
		vj.axis = Vector3.forward;
		JointLimits jl = new JointLimits();
		jl.min = -5;
		jl.max = 5;
		vj.limits = jl;
		vj.useLimits = true;
	}
	
	private void FixedUpdate () {
		if (!Globals.driving) {
			Destroy(vj);
		}
	}
	
	public void Snap() {
		if (vj != null) Destroy(vj);
	}
}
