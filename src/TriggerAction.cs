/*
 * Base action for trigger targets. The default OnAction makes the rigidbody dynamic and wakes it
 * so simulation starts.
 */
using UnityEngine;

public class TriggerAction : MonoBehaviour {

	public virtual void OnAction () {
		doUnfreeze();
	}
	
	protected void doUnfreeze () {
		Debug.Log ("TRIGGER:UNFREEZE");
		rigidbody.isKinematic = false;
		rigidbody.WakeUp();
	}
}
