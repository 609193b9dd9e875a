/*
 * Pushes each rigidbody that stays in the trigger along this object's right axis, with force
 * pushPower on every physics step.
 */
using UnityEngine;

public class Booster : MonoBehaviour {
	
	public float pushPower = 1.0f;
	
	void OnTriggerStay ( Collider obj ) {
  		if ( obj.attachedRigidbody ) {
    		obj.attachedRigidbody.AddForce( transform.right * pushPower );
  		}
  	}
}
