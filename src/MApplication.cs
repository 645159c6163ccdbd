/*
 * Keeps application-wide state in a lazily built singleton: the level list, the profile, the
 * banner flag and the screen fit. Construction loads levels and the profile, pushes the profile's
 * volumes to MSound and MMusic and sets Russian localization. The first access to instance then
 * runs resize to fit the camera to a 1280x720 design canvas.
 */
using UnityEngine;

public class MApplication {
	private MApplication() {
		levelsInfo = new LevelsInfo("xml/levels");
		profile = new BaseProfile();
		MSound.volume = profile.soundVolume;
		MMusic.volume = profile.musicVolume;
		Localization.setDictionary("xml/localisation");
		Localization.instance.lang = Localization.Language.RU;
	}

	//****** Свойства
	private static MApplication _instance;
	public static MApplication instance {
		get {
			if (_instance == null) {
				// The instance is assigned before resize runs because resize reads instance;
				// otherwise the getter would recurse.
				_instance = new MApplication();
				_instance.resize();
			}
			return _instance;
		}
	}

	public int currentLevel = 0;
	private LevelsInfo levelsInfo;
	public LevelInfo currentLevelInfo {
		get {
			// Returns null for any index outside the loaded list, such as -1.
			if (currentLevel >= 0 && currentLevel < levelsInfo.levels.Count) {
				return levelsInfo.levels[currentLevel];
			}
			return null;
		}
	}

	public BaseProfile profile;

	/// <summary>
	/// Evaluated on construction; a missing asset or non-boolean text logs an error and gives
	/// false.
	/// </summary>
	public bool hasBanner = GetBannerFromFile();

	static bool GetBannerFromFile()
	{
		string file = "banner";   // file name of the resource text

			
			try
			{
				TextAsset textAsset = Resources.Load(file) as TextAsset;
					return bool.Parse(textAsset.text);
			}
			catch
			{
				Debug.LogError("Banner file not found");
				return false;
			}
		
	}

	public Rect viewArea;
	public Rect worldViewArea;
	public float appWidth;
	public float appHeight;

	public void resize() {
		if(hasBanner)
		{
			MBanner.resize();
		}
		viewArea.Set(0,0,Screen.width,Screen.height);
		if (Screen.width>Screen.height) {
			appWidth  = 1280;
			appHeight = 720;
		} else {
			appWidth  = 720;
			appHeight = 1280;
		}
		// This is a cover fit: a 1600x1080 landscape screen gives ratios 1.25 and 1.5, so the
		// factor is 1.5.
		scaleFactor = Mathf.Max(viewArea.width/appWidth, viewArea.height/appHeight);
		// An appHeight of 720 gives a half-height of 3.6, which is 100 design pixels per world
		// unit.
		Camera.main.orthographicSize = 0.005f * instance.appHeight;
		Vector3 p0 = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.x, viewArea.y, 0.0f));
		Vector3 p1 = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.xMax, viewArea.yMax, 0.0f));
		worldViewArea.Set(p0.x, p0.y, p1.x - p0.x, p1.y - p0.y);
	}

	public float scaleFactor = 1.0f;
	public bool useStars = true;

	public bool pause {
		get {
			return Time.timeScale == 0;
		}
		set {
			// Unpausing sets timeScale to 1, dropping any other scale.
			Time.timeScale = value ? 0 : 1;
		}
	}

}
