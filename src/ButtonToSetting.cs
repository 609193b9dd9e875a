/*
 * Clicking toggles one of three settings named by set. It flips the matching Globals flag, saves 1
 * for off or 2 for on to PlayerPrefs, and shows OFF or ON in tm.
 */
using UnityEngine;

public class ButtonToSetting : MonoBehaviour {
	
	public TextMesh tm;
	public string set;
	
	private void OnMouseDown () {
		// Any other value of set does nothing. The stored 1 and 2 match what PrefControl and
		// MusicControl read, where 0 means never saved.
		if (set == "SETTING_Blood") {
			if (Globals.SETblood) {
				PlayerPrefs.SetInt("SETTING_Blood",1);
				Globals.SETblood = false;
				tm.text = "OFF";
			} else {
				PlayerPrefs.SetInt("SETTING_Blood",2);
				Globals.SETblood = true;
				tm.text = "ON";
			}
		} else if (set == "SETTING_Sfx") {
			if (Globals.SETsfx) {
				PlayerPrefs.SetInt("SETTING_Sfx",1);
				Globals.SETsfx = false;
				tm.text = "OFF";
			} else {
				PlayerPrefs.SetInt("SETTING_Sfx",2);
				Globals.SETsfx = true;
				tm.text = "ON";
			}
		} else if (set == "SETTING_Music") {
			if (Globals.SETmusic) {
				PlayerPrefs.SetInt("SETTING_Music",1);
				Globals.SETmusic = false;
				tm.text = "OFF";
			} else {
				PlayerPrefs.SetInt("SETTING_Music",2);
				Globals.SETmusic = true;
				tm.text = "ON";
			}
		}
		
	}
}
