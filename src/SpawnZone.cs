/*
 * The first time a PlayerJoint-tagged collider enters, activates every object in objs and then
 * destroys this zone so it cannot fire again.
 */
using UnityEngine;

public class SpawnZone : MonoBehaviour {
	private bool triggered = false;
	public GameObject[] objs;
	
	void Start () {
		triggered = false;
	}
	
	void OnTriggerEnter(Collider coll) {
		if(!triggered && coll.gameObject.tag == "PlayerJoint") {
			Debug.Log("SPAWNZONE:PLAYER");

			foreach (GameObject o in objs) {
				o.SetActive(true);
			}
			triggered = true;

			Destroy(gameObject);
		}
	}	
}
