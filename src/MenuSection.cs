using UnityEngine;

/// <summary>
/// Slides a menu panel toward one of three x positions. It is centered when its depth is current,
/// placed right when deeper and left when shallower. Section 0 follows depth only, and other
/// sections stay to the right unless selected.
/// </summary>
public class MenuSection : MonoBehaviour {
	
	public int section;
	public int depth;
	public MenuController mc;
	
	Vector3 newPos = new Vector3(0,0,-0.3f);
	
	private void Update () {
		if (section == 0 || mc.section == section) {
			if (mc.depth < depth) {
				newPos = new Vector3(10f,0,-0.3f);
			} else if (mc.depth > depth) {
				newPos = new Vector3(-10f,0,-0.3f);
			} else {
				newPos = new Vector3(0,0,-0.3f);
			}
		} else {
			newPos = new Vector3(10f,0,-0.3f);
		}
		// Lerping by deltaTime*10 covers about a sixth of the remaining gap per frame at 60 fps,
		// so the panel eases into place.
		transform.position = Vector3.Lerp(transform.position,newPos,Time.deltaTime*10f);
	}
}
