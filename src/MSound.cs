using UnityEngine;

public class MSound : MonoBehaviour {
	// 0 mutes every sound, 1 plays at full volume.
	public static float volume = 1.0f;

	public void play() {
		AudioSource source = GetComponent<AudioSource>();
		source.volume = volume;
		source.Play();
	}

	public void stop() {
		GetComponent<AudioSource>().Stop();
	}
}
