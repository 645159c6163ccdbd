using UnityEngine;

// Size of the ad banner on screen; the ad service itself is not part of this project.
public class MBanner {
	public static float width;
	public static float height;

	// A 320x50 banner scaled to the screen's shorter side.
	public static void resize() {
		float scale = System.Math.Min(Screen.width, Screen.height) / 320.0f;
		width = 320 * scale;
		height = 50 * scale;
	}
}
