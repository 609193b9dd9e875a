/*
 * Completes the level once, when a PlayerJoint-tagged collider enters and the level is not already
 * complete.
 */
using UnityEngine;

public class EndLine : MonoBehaviour {
	public LevelControl lc;
	
	void OnTriggerEnter(Collider coll) {
		if (coll.tag == "PlayerJoint" && !lc.complete) {
			lc.DoComplete();
		}		
	}
}
