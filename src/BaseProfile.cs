using UnityEngine;

// The player's settings, kept in PlayerPrefs so that they survive a restart.
public class BaseProfile {
	public float soundVolume {
		get {
			return PlayerPrefs.GetFloat("soundVolume", 1.0f);
		}
		set {
			PlayerPrefs.SetFloat("soundVolume", value);
		}
	}

	public float musicVolume {
		get {
			return PlayerPrefs.GetFloat("musicVolume", 1.0f);
		}
		set {
			PlayerPrefs.SetFloat("musicVolume", value);
		}
	}
}
