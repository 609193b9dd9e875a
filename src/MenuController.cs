using UnityEngine;

/// <summary>
/// Holds the current menu section and depth. Escape steps back one depth level, or quits when
/// already at depth 0.
/// </summary>
public class MenuController : MonoBehaviour {
	
	public int section;
	public int depth;
	
	private void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (depth == 0) {
				Application.Quit();
			} else {
				depth -= 1;
			}
		}
	}
	
}
