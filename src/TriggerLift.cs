/*
 * Runs a lift cycle on a ConfigurableJoint's linear limit, started by OnAction or by any rigidbody
 * hitting it while idle. FixedUpdate first counts down the wait. It then grows the limit from 0 to
 * dist over moveTime, holds it for holdTime, and shrinks it back over backTime, which Start copies
 * from moveTime. Finally it clears every timer so a new start is accepted.
 */
using UnityEngine;

public class TriggerLift : TriggerAction {
	// platform setup
	public float dist;

	// timers
	private float waitTimer = 0.0f;
	private float moveTimer = 0.0f;
	private float holdTimer = 0.0f;
	private float backTimer = 0.0f;

	// modifiables
	public float waitTime = 1.0f;
	public float moveTime = 1.0f;
	public float holdTime = 1.0f;
	private float backTime = 1.0f;

	private bool working= false;

	private ConfigurableJoint j;
	private SoftJointLimit limits;

	private float dT;

	void Start () {
		waitTimer = 0.0f;
		moveTimer = 0;
		holdTimer = 0;
		// Makes the return trip last as long as the outward move.
		backTime = moveTime;
		backTimer = 0;
		working = false;
		j = (ConfigurableJoint)gameObject.GetComponent("ConfigurableJoint");
		limits = j.linearLimit;
	}

	public override void OnAction () {
		// A start request during a running cycle is ignored, so the timers are never reset midway.
		if(!working) {
			waitTimer = waitTime;
			moveTimer = moveTime;
			holdTimer = holdTime;
			backTimer = backTime;
			working = true;
			Debug.Log("started");
		}
		Debug.Log("notStarted");
	}

	void OnCollisionEnter(Collision col) {
		if(col.rigidbody != null) {
				if(!working) {
				waitTimer = waitTime;
				moveTimer = moveTime;
				holdTimer = holdTime;
				backTimer = backTime;
				working = true;
			}
		}
	}
	
	void FixedUpdate () {
		dT = Time.deltaTime;
	
		if(waitTimer > 0) {
			waitTimer -= dT;
		}
		else if(working) {
			if(moveTimer > 0) {
				// moveTimer falls from moveTime to 0, so the ratio runs 1 to 0 and the limit grows
				// from 0 to dist. With moveTime 1 and 0.5 left, the limit is dist/2.
				limits.limit = Mathf.Lerp(dist, 0, moveTimer/moveTime);
				moveTimer -= dT;
			}
			else if(holdTimer > 0) {
				holdTimer -= dT;
			}
			else if(backTimer > 0) {
				// The ratio again falls from 1 to 0, taking the limit from dist back down to 0.
				limits.limit = Mathf.Lerp(0, dist, backTimer/backTime);
				backTimer -= dT;
			}
			else {
				waitTimer = 0.0f;
				moveTimer = 0.0f;
				holdTimer = 0.0f;
				backTimer = 0.0f;
				working = false;
			}
		}
		
		// The limit is a struct copy, so it is assigned to the joint every step, including idle
		// ones.
		j.linearLimit = limits;
	}
}
