/*
 * Clicking this object quits the application when type is 0. Any other value does nothing.
 */
using UnityEngine;

public class ButtonOther : MonoBehaviour {
	public int type; //0 = quit
	
	private void OnMouseDown () {
		if (type == 0) Application.Quit();
	}
}
