/*
 * Clicking this object makes the linked MusicControl reread the saved music setting.
 */
using UnityEngine;

public class ButtonMusic : MonoBehaviour {
	public MusicControl mc;
	
	private void OnMouseDown () {
		mc.Change();
	}
}
