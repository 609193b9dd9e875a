using UnityEngine;

/// <summary>
/// Loads the saved blood, sfx and music settings at start, saving 2 for any that were never set. It
/// then sets the Globals flags and labels for blood and music.
/// </summary>
public class PrefControl : MonoBehaviour {
	
	public TextMesh bloodText;
	public TextMesh sfxText;
	public TextMesh musicText;
	
	private void Start () {
		int blood = PlayerPrefs.GetInt("SETTING_Blood");
		// GetInt gives 0 for a missing key, so 0 means first run, and the setting is saved as on.
		if (blood == 0) {
			PlayerPrefs.SetInt("SETTING_Blood",2);
			blood = 2;
		}
		if (blood == 1) {
			Globals.SETblood = false;
			bloodText.text = "OFF";
		} else {
			Globals.SETblood = true;
			bloodText.text = "ON";
		}
		
		// Sfx is only defaulted here; Globals.SETsfx and sfxText are left as they are.
		int sfx = PlayerPrefs.GetInt("SETTING_Sfx");
		if (sfx == 0) {
			PlayerPrefs.SetInt("SETTING_Sfx",2);
			sfx = 2;
		}
		
		int music = PlayerPrefs.GetInt("SETTING_Music");
		if (music == 0) {
			PlayerPrefs.SetInt("SETTING_Music",2);
			music = 2;
		}
		
		if (music == 1) {
			Globals.SETmusic = false;
			musicText.text ="OFF";
		} else {
			Globals.SETmusic = true;
			musicText.text = "ON";
		}
		
	}
	
}
