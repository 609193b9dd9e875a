using UnityEngine;

/// <summary>
/// Copies the rigidbodies assigned in the scene into Globals at start, so other scripts can reach
/// them statically.
/// </summary>
public class SetStatics : MonoBehaviour {
	public Rigidbody Vseat;
	public Rigidbody VLhand;
	public Rigidbody VRhand;
	public Rigidbody VLfoot;
	public Rigidbody VRfoot;
	
	private void Start () {
		Globals.Vseat = Vseat;
		Globals.VLhand = VLhand;
		Globals.VRhand = VRhand;
		Globals.VLfoot = VLfoot;
		Globals.VRfoot = VRfoot;
	}
}
