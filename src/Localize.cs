using UnityEngine;

public class Localize {
	public static Localize instance = new Localize();

	// The current scene's background, handed on by MScene.
	public GameObject Back;

	// Labels flagged translateThis show their text's word in the current language.
	public void Translate(MLabel[] labels) {
		foreach (MLabel label in labels) {
			if (label.translateThis) {
				label.text = Localization.instance.getWord(label.text);
			}
		}
	}
}
