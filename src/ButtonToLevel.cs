/*
 * Clicking this object loads the scene whose name is stored in lvl.
 */
using UnityEngine;

public class ButtonToLevel : MonoBehaviour {
	public MenuController mc;
	public string lvl;
	
	private void OnMouseDown () {
		Application.LoadLevel(lvl);
	}
}
