/*
 * Clicking this object sets the menu controller's section and depth, which MenuSection panels read
 * to slide into place.
 */
using UnityEngine;

public class ButtonToSection : MonoBehaviour {
	public MenuController mc;
	public int section;
	public int depth;
	
	private void OnMouseDown () {
		mc.section = section;
		mc.depth = depth;
	}
}
