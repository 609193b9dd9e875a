using UnityEngine;

/// <summary>
/// Switches the on-screen controls between the driving and ragdoll layouts whenever Globals.driving
/// changes. This covers the ring colors, the right ring, the d-pads, and the eject, action and grab
/// buttons. lastSetting starts false, so a scene that begins in driving mode applies the driving
/// layout on its first Update.
/// </summary>
public class TouchControls : MonoBehaviour {
	
	public GUITexture leftRing;
	public GUITexture rightRing;
	public GameObject dpadR;
	public GameObject dpadL;
	public GameObject dpadLrag;
	public GameObject eject;
	public GameObject action;
	public GameObject grab;
	
	Color drivingCol = new Color(0.3f,0.45f,0f,0.4f);
	Color ragdollCol = new Color(0.45f,0.4f,0.05f,0.4f);
	bool lastSetting;
	
	private void Update () {
		if (lastSetting != Globals.driving) {
			if (Globals.driving) {
				leftRing.color = drivingCol;
				rightRing.color = drivingCol;
				rightRing.gameObject.SetActive(true);
				dpadR.SetActive(true);
				dpadL.SetActive(true);
				dpadLrag.SetActive(false);
				eject.SetActive(true);
				action.SetActive(true);
				grab.SetActive(false);
			} else {
				leftRing.color = ragdollCol;
				rightRing.color = ragdollCol;
				rightRing.gameObject.SetActive(false);
				dpadR.SetActive(false);
				dpadL.SetActive(false);
				dpadLrag.SetActive(true);
				eject.SetActive(false);
				action.SetActive(false);
				grab.SetActive(true);
			}
		// lastSetting is updated only inside the check, so objects are reset only on a change, not
		// every frame.
		lastSetting = Globals.driving;
		}
	}
	
}
