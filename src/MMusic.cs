/// <summary>
/// A shared music volume that starts at full, 1.0.
/// </summary>
public class MMusic {
	public static float volume = 1.0f;
}
