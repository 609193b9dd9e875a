using UnityEngine;

/// <summary>
/// Destroys its game object once deathTime seconds have passed since Start.
/// </summary>
public class ParticleDestroy : MonoBehaviour {
	
	public float deathTime;
	private float timer;
	
	private void Start () {
		timer = 0;
	}

	private void Update () {
		// A deathTime of 0 or less destroys the object on the first Update.
		if (timer < deathTime) {
			timer += Time.deltaTime;
		} else {
			Destroy(gameObject);
		}
	}
}
