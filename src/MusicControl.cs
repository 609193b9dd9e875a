using UnityEngine;

/// <summary>
/// Turns the attached AudioSource on or off from the saved music setting, at start and whenever
/// Change is called.
/// </summary>
public class MusicControl : MonoBehaviour {
	
	AudioSource source;
	int music;
	
	private void Start () {
		source = (AudioSource) GetComponent("AudioSource");
		Change();
	}
	
	public void Change() {
		music = PlayerPrefs.GetInt("SETTING_Music");
		// Stored values are 2 for on and 1 for off. A value of 0, meaning never saved, also turns
		// the music off.
		if (music > 1) {
			source.enabled = true;
		} else {
			source.enabled = false;
		}
	}
}
