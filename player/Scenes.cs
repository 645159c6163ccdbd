// Builds each scene's objects as the Unity editor would hold them: the objects that the scripts
// find by name and the public fields that they read.
using UnityEngine;

/// <summary>
/// Engine.Load looks a scene's builder up by these names, so loading a name that is not registered
/// here throws KeyNotFoundException.
/// </summary>
public static class Scenes {
	public static void Register() {
		Engine.scenes["Menu"] = MenuScene;
		Engine.scenes["Level"] = LevelScene;
		Engine.scenes["Game"] = GameScene;
	}

	static void MenuScene() {
		Menu menu = Scene<Menu>();
		Button("B_play");
		Button("B_setting");
		Sounds("Click");
		menu.settingsLayer = SettingsLayer();
	}

	static void LevelScene() {
		Level level = Scene<Level>();
		Button("B_back_L");
		Button("B_setting");
		Button("B_right");
		// B_left starts hidden and unclickable, because Engine.Click refuses any object whose
		// Collider2D is disabled.
		MButton left = Button("B_left");
		left.renderer.enabled = false;
		left.collider2D.enabled = false;
		for (int i = 1; i <= 9; i++) {
			MButton set = Button("B_lev_" + i);
			// The caption is a child of its set's button and so takes on that button's scale:
			// while a set is scaled to nothing, the caption's lossy scale is 0 and Player.Print
			// leaves it out.
			Label("B_lev_" + i + "L_IQ", "", set.gameObject);
			Scale_ani animation = set.gameObject.AddComponent<Scale_ani>();
			animation.speed = 10;
			// Sets 6 to 9 wait on the second page, shrunk to nothing.
			if (i > 5) {
				set.transform.localScale = new Vector3(0, 0, 1);
				animation.start_size = true;
				animation.ST = Vector3.one;
				// With the collider off, a click on a set of the second page fails until something
				// enables it again.
				set.collider2D.enabled = false;
			}
		}
		Label("L_IQ_A", "");
		Label("L_IQ_name", "");
		Sounds("Click");
		level.settingsLayer = SettingsLayer();
	}

	static void GameScene() {
		Game game = Scene<Game>();
		Label("L_name_lev", "");
		Label("L_name_lev2", "");
		Label("L_0", "");
		Label("L_num", "1/10");
		Button("B_pause");
		for (int i = 1; i <= 5; i++) {
			MButton answer = Button("B_" + i);
			answer.gameObject.AddComponent<Scale_onoff>().speed = 10;
			Label("L_" + i, "", answer.gameObject);
		}
		Sounds("Click", "right", "right_b", "wrong", "win", "win_n");
		Pause pause = Layer<Pause>("pauselayer", "B_sound_P", "B_music_P", "B_menu_P", "B_back_P", "B_restart_P");
		Label("L_pause", "Pause", pause.gameObject, true);
		// The scene script and the Pause script end up holding the same layer object.
		game.pauselayer = pause.pauselayer = pause.gameObject;
		Win win = Layer<Win>("winlayer", "B_menu_W", "B_restart_W", "B_next_W", "B_pr_W");
		// These captions are children of the win layer, so they share its active state: Find and
		// Frame skip them whenever the layer is inactive.
		foreach (string name in new[] { "L_name_lev_w", "L_IQ_name_w", "L_between", "L_IQ_w" }) {
			Label(name, "", win.gameObject);
		}
		game.winlayer = win.winlayer = win.gameObject;
	}

	// The camera and the background come first, then the scene's own script.
	static T Scene<T>() where T : MScene, new() {
		// The camera sits 10 units back on z and looks along z toward the sprites, which lie at z
		// 0.
		new GameObject("Main Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
		// The background measures 12.8 by 7.2 world units at scale 1 and reaches the scene script
		// through its back field.
		GameObject back = Sprite<MSprite>("back", null, 12.8f, 7.2f).gameObject;
		T scene = new GameObject(typeof(T).Name).AddComponent<T>();
		scene.back = back;
		return scene;
	}

	static GameObject SettingsLayer() {
		Settings settings = Layer<Settings>("settingsLayer", "B_sound", "B_music", "B_back_S");
		Label("L_settings", "Settings", settings.gameObject, true);
		// The layer object is stored in the Settings script's own field and is also returned, so
		// the scene script and the layer script share one object.
		return settings.settingsLayer = settings.gameObject;
	}

	static T Layer<T>(string name, params string[] buttons) where T : MScene, new() {
		T layer = new GameObject(name).AddComponent<T>();
		foreach (string button in buttons) {
			Button(button, layer.gameObject);
		}
		return layer;
	}

	static T Sprite<T>(string name, GameObject parent, float width, float height) where T : MSprite, new() {
		GameObject sprite = new GameObject(name);
		sprite.transform.parent = parent == null ? null : parent.transform;
		// The Renderer's size is the sprite's size at scale 1; MSprite.width and height read it
		// through bounds, multiplied by the lossy scale.
		sprite.AddComponent<Renderer>().size = new Vector3(width, height, 0);
		return sprite.AddComponent<T>();
	}

	static MButton Button(string name, GameObject parent = null) {
		// Buttons are 1 by 1 and get a Collider2D, which Engine.Click needs before it will queue a
		// click.
		MButton button = Sprite<MButton>(name, parent, 1, 1);
		button.gameObject.AddComponent<Collider2D>();
		return button;
	}

	static MLabel Label(string name, string text, GameObject parent = null, bool translate = false) {
		MLabel label = Sprite<MLabel>(name, parent, 1, 0.5f);
		label.gameObject.AddComponent<TextMesh>().text = text;
		// The editor saves an unset string as empty.
		label.Lname = string.Empty;
		// Localize.Translate replaces the text with its dictionary word only for labels where this
		// flag is set.
		label.translateThis = translate;
		return label;
	}

	static void Sounds(params string[] names) {
		foreach (string name in names) {
			// Each sound is an object named like its clip, with an AudioSource added before
			// MSound; MSound.play finds that source with GetComponent, and its Play call adds the
			// source to Engine.played, which Player.Sounds reads.
			GameObject sound = new GameObject(name);
			sound.AddComponent<AudioSource>();
			sound.AddComponent<MSound>();
		}
	}
}
