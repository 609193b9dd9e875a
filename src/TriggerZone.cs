/*
 * When something enters, calls OnAction on the TriggerAction of each object in objs. Normally it
 * fires only once, for a PlayerJoint-tagged collider. With infTrigger set, any collider fires it
 * on every entry.
 */
using UnityEngine;

public class TriggerZone : MonoBehaviour {
	public bool infTrigger = false;
	
	private bool triggered = false;
	public GameObject[] objs;
	
	void Start () {
		triggered = false;
	}
	
	void OnTriggerEnter(Collider coll) {
		if(!infTrigger) {
			if(!triggered && coll.gameObject.tag == "PlayerJoint") {
				Debug.Log("TRIGGERZONE:PLAYER");
				DoTriggers();
			}
		} else {
			DoTriggers();
		}
	}
	
	void DoTriggers() {
		foreach (GameObject o in objs) {
			// Each object in objs is expected to carry a TriggerAction or a subclass such as
			// TriggerLift, which then receives its own override.
			TriggerAction targ = o.GetComponent("TriggerAction") as TriggerAction;
			targ.OnAction();
		}
		triggered = true;
	}
}
