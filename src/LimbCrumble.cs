/*
 * Breaks a limb apart on hard impacts. A collision only sets a flag, and the next physics step
 * estimates the impact force from the change in velocity. Above crumbleForce, the limb is replaced
 * by pieces and, if blood is on, a blood effect.
 */
using UnityEngine;

public class LimbCrumble : MonoBehaviour {
	
	public GameObject limbPart;
	public GameObject bloodExplode;
	public Material mat;
	public float limbSize = 1f;
	public int crumbleForce = 60;
	
	bool doOnce;
	
	bool fCollided;
	Vector3 fLastVel;
	Collision fCollision;
	
	private void OnCollisionEnter (Collision coll) {
		fCollision = coll;
		fCollided = true;
	}
	
	private void FixedUpdate () {
		if (fCollided) {
			fCollided = false;
			// Force is mass times the velocity change since the last step, divided by the step
			// time. For example, mass 1 and a speed change of 2 over 0.02 s gives 100, which is
			// above the default 60.
			Vector3 dv = (this.rigidbody.velocity - fLastVel) / Time.fixedDeltaTime;
			Vector3 force = this.rigidbody.mass * dv; 
			OnAfterCollision(fCollision, force);
		}
		// This is stored after the check, so the next collision is compared against the velocity
		// from before the impact.
		fLastVel = this.rigidbody.velocity;
	}
	
	void OnAfterCollision (Collision coll, Vector3 force) {
		//coll = contact info
		//force = applied force
		if (!doOnce && force.magnitude > crumbleForce) {
			if (bloodExplode != null && Globals.SETblood) {
				Instantiate(bloodExplode, rigidbody.position, rigidbody.rotation);
			}
			
			// limbSize is a float, so 1.5 spawns two pieces: i takes the values 0 and 1.
			for(int i=0;i<limbSize;i++){
				GameObject limb = (GameObject)Instantiate(limbPart,rigidbody.position,rigidbody.rotation);
				limb.tag = gameObject.tag;
				limb.layer = gameObject.layer;
				limb.renderer.material = mat;
			}
			
			// doOnce blocks a second burst if another collision is handled before the Destroy
			// takes effect.
			doOnce = true;
			Debug.Log("Force="+force.magnitude);
			Destroy(gameObject);
		}
	}
}
