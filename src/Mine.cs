/*
 * Explodes on contact with any rigidbody. It pushes every rigidbody within 2 units with force
 * power and an upward modifier of 3, shows xplode for 0.8 seconds, then removes itself.
 */
using UnityEngine;

/// <summary>
/// Inherits isFrozen from PhysObj, so the loader can freeze a mine.
/// </summary>
public class Mine : PhysObj {
	public GameObject xplode;
	public float power = 100.0f;

	void OnCollisionEnter (Collision coll) {
		if(coll.rigidbody) {
			Debug.Log("MINE:EXPLODE");
	
			Collider[] nearby = Physics.OverlapSphere(transform.position, 2.0f);
			foreach(Collider c in nearby) {
				if(c.rigidbody) {
					c.rigidbody.AddExplosionForce(power, transform.position, 2.0f, 3.0f);
				}
			}
			GameObject exp = (GameObject)Instantiate(xplode, transform.position, transform.rotation);
			Destroy(exp, 0.8f);
			Destroy(gameObject);
		}
	}
}
