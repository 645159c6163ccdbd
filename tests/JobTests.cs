/*
 * xUnit tests that play the real scene scripts on the stub engine. Each test calls Play.Start,
 * sends player commands, then checks scene names, label texts, button states, logged sounds and
 * PlayerPrefs. Best scores and volumes live in the PlayerPrefs file, so several tests check that
 * they are still there after a second start. Static state such as Engine.quit, MSound.volume,
 * Time.timeScale and Game.LEVEL is read directly, so the order of commands within a test matters.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void FirstRunMarksSetsUnplayedOnlyOnce() {
		Play.Start();
		Assert.Equal("Menu", Engine.scene);
		Assert.True(PlayerPrefs.HasKey("one"));
		Assert.All(Enumerable.Range(1, 9), i => Assert.Equal(-1, PlayerPrefs.GetInt("iqbest" + i)));
		PlayerPrefs.SetInt("iqbest3", 120);
		Play.Start(PlayerPrefs.path);
		Assert.Equal(120, PlayerPrefs.GetInt("iqbest3"));
	}

	[Fact]
	public void PlayOpensLevelsAndEscapeQuitsUnlessSettingsAreOpen() {
		Play.Start();
		Play.Do("click B_play");
		Assert.Equal("Level", Engine.scene);
		Play.Start();
		// While settings are open, Escape closes the layer instead of quitting; only an Escape
		// with no layer open sets Engine.quit.
		Play.Do("click B_setting", "key Escape");
		Assert.False(Engine.quit);
		Assert.Null(GameObject.Find("settingsLayer"));
		Play.Do("click B_setting");
		Play.Reverse();
		Play.Do("key Escape");
		Assert.False(Engine.quit);
		Play.Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundToggleMutesClicksAndSurvivesARestart() {
		Play.Start();
		// The toggled button shows at alpha 0.5. With both volumes at 0, the click on B_play logs
		// no sound that Player.Sounds keeps, because it drops volume 0.
		Play.Do("click B_setting", "click B_sound");
		Assert.Equal(0.5f, Play.Find<MButton>("B_sound").alpha);
		Play.Do("click B_music", "click B_back_S", "click B_play");
		Assert.Empty(Player.Sounds());
		Play.Start(PlayerPrefs.path);
		Play.Do("click B_play", "click B_setting");
		Assert.Equal(0.5f, Play.Find<MButton>("B_sound").alpha);
		Assert.Equal(0.5f, Play.Find<MButton>("B_music").alpha);
		Play.Do("click B_sound");
		Assert.Equal(new[] { "Click" }, Player.Sounds());
		Play.Reverse();
		Play.Do("key Escape");
		Assert.Equal("Level", Engine.scene);
		Assert.Null(GameObject.Find("settingsLayer"));
		// Clicking B_sound once more has written 1 back to PlayerPrefs.
		Assert.Equal(1f, new BaseProfile().soundVolume);
	}

	[Fact]
	public void SetSelectionShowsBestsAverageAndPages() {
		Play.Start();
		PlayerPrefs.SetInt("iqbest1", 150);
		PlayerPrefs.SetInt("iqbest2", 125);
		Play.Do("click B_play");
		Assert.Equal("IQ=150", Play.Label("B_lev_1L_IQ"));
		Assert.Equal("IQ=???", Play.Label("B_lev_3L_IQ"));
		Assert.Equal("137", Play.Label("L_IQ_A"));
		Assert.Equal("Collegian", Play.Label("L_IQ_name"));
		Assert.False(Engine.Click("B_lev_6"));
		Play.Do("click B_right", "wait 1");
		Assert.Equal(0f, GameObject.Find("B_lev_1").transform.localScale.x);
		Assert.Equal(1f, GameObject.Find("B_lev_6").transform.localScale.x);
		Play.Do("click B_left", "wait 1");
		Assert.Equal(1f, GameObject.Find("B_lev_1").transform.localScale.x);
		Play.Do("click B_back_L");
		Assert.Equal("Menu", Engine.scene);
		Play.Do("click B_play", "key Escape");
		Assert.Equal("Menu", Engine.scene);
		Play.Do("click B_play", "click B_right", "wait 1", "click B_lev_7");
		Assert.Equal(("Game", 7), (Engine.scene, Game.LEVEL));
	}

	[Fact]
	public void QuizScoresBySpeedAndHidesUnusedAnswers() {
		Play.Start();
		Play.Set(2);
		Game game = UnityEngine.Object.FindObjectsOfType<Game>()[0];
		Assert.Equal("More Or Less", Play.Label("L_name_lev"));
		Assert.False(Engine.Click("B_3"));
		Assert.False(Play.Find<MLabel>("L_5").renderer.enabled);
		// The L_0 question text is wrapped so that no line is longer than 31 characters.
		Assert.All(Play.Label("L_0").Split('\n'), line => Assert.True(line.Length <= 31));
		Play.Answer(true);
		Assert.Equal((20, "2/10"), (game.scoreNow, Play.Label("L_num")));
		Assert.Contains("right_b", Player.Sounds());
		Play.Answer(false);
		Assert.Equal(new[] { "wrong" }, Player.Sounds());
		Play.Do("wait 12");
		Play.Answer(true);
		Assert.Equal(39, game.scoreNow);
		Play.Do("wait 56");
		Play.Answer(true);
		Assert.Equal(new[] { "right" }, Player.Sounds());
		Assert.Equal(49, game.scoreNow);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Scale_onoff>(), s => s.transform.localScale.x < 1);
	}

	[Fact]
	public void EverySetShowsItsQuestionsWithTheirRightAnswers() {
		Play.Start();
		for (int set = 1; set <= 9; set++) {
			Play.Set(set);
			for (int question = 0; question < 10; question++) {
				string[] line = Play.Line();
				Assert.NotNull(line);
				// Sets 2 and 3: the right answer is the one that the two differences give.
				Match sum = Regex.Match(line[0], @"A is (\d+) (more|less) than B, B is (\d+) (more|less)");
				if (sum.Success) {
					// For example, A is 3 more than B and B is 5 less than C gives 3 - 5 = -2, so
					// the expected answer is A < C.
					int a = int.Parse(sum.Groups[1].Value) * (sum.Groups[2].Value == "more" ? 1 : -1) + int.Parse(sum.Groups[3].Value) * (sum.Groups[4].Value == "more" ? 1 : -1);
					Assert.Equal(a > 0 ? "A > C" : a < 0 ? "A < C" : "A = C", line[1].Trim());
				}
				Assert.NotEqual(0, Play.Right());
				Play.Answer(true);
			}
		}
	}

	[Fact]
	public void FinishedSetSavesANewBest() {
		Play.Start();
		Play.Set(1);
		for (int i = 0; i < 10; i++) Play.Answer(true);
		Assert.Equal("Classic", Play.Label("L_name_lev_w"));
		Assert.Equal("Professor", Play.Label("L_IQ_name_w"));
		Assert.Equal("Your IQ Is Between 160 And 200", Play.Label("L_between"));
		Assert.Equal("200", Play.Label("L_IQ_w"));
		Assert.Contains("win_n", Player.Sounds());
		Play.Do("key Escape");
		Assert.Equal("IQ=200", Play.Label("B_lev_1L_IQ"));
	}

	[Fact]
	public void RunBelowTheBestShowsItsOwnScore() {
		Play.Start();
		PlayerPrefs.SetInt("iqbest4", 150);
		Play.Set(4);
		for (int i = 0; i < 10; i++) Play.Answer(i < 3);
		Assert.Equal("Preschooler", Play.Label("L_IQ_name_w"));
		Assert.Equal("Your IQ Is Between 40 And 80", Play.Label("L_between"));
		Assert.Equal("60", Play.Label("L_IQ_w"));
		Assert.Contains("win", Player.Sounds());
		Assert.Equal(150, PlayerPrefs.GetInt("iqbest4"));
	}

	[Fact]
	public void PauseStopsTheTimerAndResumesRestartsOrLeaves() {
		Play.Start();
		Play.Set(1);
		Game game = UnityEngine.Object.FindObjectsOfType<Game>()[0];
		Play.Do("click B_pause", "wait 30");
		Assert.True(MApplication.instance.pause);
		Assert.True(game.time < 0.1f);
		Play.Do("click B_sound_P");
		Assert.Equal(0f, MSound.volume);
		Play.Do("key Escape", "wait 1");
		Assert.InRange(game.time, 0.9f, 1.1f);
		Play.Do("key Escape", "click B_back_P");
		Assert.False(MApplication.instance.pause);
		Play.Answer(true);
		Play.Do("key Escape", "click B_restart_P");
		Assert.Equal(("1/10", 1f), (Play.Label("L_num"), Time.timeScale));
		Play.Do("click B_pause", "click B_menu_P");
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void WinLayerMovesBetweenSets() {
		Play.Start();
		Play.Set(1);
		for (int i = 0; i < 10; i++) Play.Answer(false);
		Assert.False(Engine.Click("B_pr_W"));
		Play.Do("click B_next_W");
		Assert.Equal("More Or Less", Play.Label("L_name_lev"));
		Play.Set(9);
		for (int i = 0; i < 10; i++) Play.Answer(false);
		Assert.False(Engine.Click("B_next_W"));
		Play.Do("click B_pr_W");
		Assert.Equal(8, Game.LEVEL);
		for (int i = 0; i < 10; i++) Play.Answer(false);
		Play.Do("click B_restart_W");
		Assert.Equal(("Phrases", "1/10"), (Play.Label("L_name_lev"), Play.Label("L_num")));
		for (int i = 0; i < 10; i++) Play.Answer(false);
		Play.Do("click B_menu_W");
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void LayoutFollowsTheScreenAndDrawsTheBanner() {
		Play.Start();
		Assert.Equal(3.6f, Camera.main.orthographicSize, 3);
		Assert.Equal("banner/banner at (280, 607.5), 720x112.5", Assert.Single(Engine.drawn.Distinct()));
		Play.Do("screen 720 1280");
		MApplication app = MApplication.instance;
		// In portrait 720x1280, a size of 6.4 gives a world width of 2 * 6.4 * 720 / 1280 = 7.2.
		// The background is scaled by 12.8 / 7.2 so that its height fills the 12.8 world units.
		Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
		Assert.Equal(7.2f, app.worldViewArea.width, 3);
		MSprite back = Play.Find<MSprite>("back");
		Assert.Equal(12.8f / 7.2f, back.scaleX, 3);
		Assert.Equal(12.8f, back.height, 3);
		Assert.Equal(0f, back.x, 3);
		Play.Do("screen 2560 1080");
		Assert.Equal(2f, app.scaleFactor);
	}

	[Fact]
	public void MissingBannerResourceTurnsTheBannerOffWithAnError() {
		string banner = Path.Combine(AppContext.BaseDirectory, "Resources", "banner.txt");
		string away = Path.Combine(AppContext.BaseDirectory, "banner.away");
		File.Move(banner, away);
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		try {
			Console.SetError(log);
			Play.Start();
			Assert.False(MApplication.instance.hasBanner);
			Assert.Empty(Engine.drawn);
		} finally {
			Console.SetError(stderr);
			File.Move(away, banner);
		}
		Assert.Contains("Banner file not found", log.ToString());
	}

	[Fact]
	public void FlaggedCaptionsAreTranslated() {
		Play.Start();
		Play.Do("click B_setting");
		// The captions flagged for translation show the Russian words here. With EN set
		// afterwards, these keys come back unchanged.
		Assert.Equal("Настройки", Play.Label("L_settings"));
		Play.Set(3);
		Play.Do("key Escape");
		Assert.Equal("Пауза", Play.Label("L_pause"));
		Assert.Equal("More Or Less II", Play.Label("L_name_lev"));
		Localization.instance.lang = Localization.Language.EN;
		Assert.Equal("Pause", Localization.instance.getWord("Pause"));
		Assert.Equal("Classic", Localization.instance.getWord("Classic"));
	}

	[Fact]
	public void LevelInfoExistsForTheNineSetsOnly() {
		Play.Start();
		MApplication app = MApplication.instance;
		foreach (int level in new[] { -1, 0, 8, 9 }) {
			app.currentLevel = level;
			// Level info exists only for indexes 0 to 8, one for each of the nine sets.
			Assert.Equal(level >= 0 && level <= 8, app.currentLevelInfo != null);
		}
	}

	[Fact]
	public void ButtonsTintEnableAndHide() {
		Play.Start();
		MButton play = Play.Find<MButton>("B_play");
		float pressed = 0;
		// onDown runs during OnMouseDown and sees the 0.7 tint; the 1 checked afterwards shows
		// that release puts the tint back.
		play.onDown = b => pressed = b.renderer.material.color.r;
		Play.Do("click B_play");
		Assert.Equal((0.7f, 1f), (pressed, play.renderer.material.color.r));
		Play.Start();
		play = Play.Find<MButton>("B_play");
		// A disabled button shows at alpha 0.5, cannot be clicked and reads as not visible. Making
		// it visible enables it again, and hiding it sets alpha to 0.
		play.enable = false;
		Assert.Equal(0.5f, play.alpha);
		Assert.False(Engine.Click("B_play"));
		Assert.False(play.visible);
		play.visible = true;
		Assert.True(play.enable && play.visible);
		play.visible = false;
		Assert.Equal(0f, play.alpha);
	}

	[Fact]
	public void LabelsAndLayersOfTheScene() {
		Play.Start();
		GameObject o = new GameObject("L_test");
		o.AddComponent<Renderer>();
		o.AddComponent<TextMesh>();
		MLabel label = o.AddComponent<MLabel>();
		label.Lname = "ui";
		label.Lorder = 3;
		label.text = "IQ";
		label.textSize = 2;
		label.textColor = new Color(1, 0, 0);
		// The label made at runtime gets its fields from the first frame after it. applyLayer
		// brings the layer back to Lorder's 3 even after layer was set to 5.
		Engine.Frame(Player.frame);
		Assert.Equal(("ui", 3, "IQ", 2f, 0f), (label.lname, label.layer, label.text, label.textSize, label.textColor.g));
		label.layer = 5;
		label.applyLayer();
		Assert.Equal(3, label.layer);
		GameObject slider = new GameObject("S_volume");
		slider.AddComponent<Renderer>();
		slider.AddComponent<MSlider>();
		Menu menu = UnityEngine.Object.FindObjectsOfType<Menu>()[0];
		menu.distribToLayer();
		Assert.Equal("back", menu.getSprite("back").renderer.sortingLayerName);
		Assert.Equal("ui", menu.getSlider("S_volume").renderer.sortingLayerName);
	}

	[Fact]
	public void SceneHelpersMoveCopyAndMeasure() {
		Play.Start();
		VLab lab = new GameObject("lab").AddComponent<VLab>();
		GameObject play = lab.GF("B_play");
		foreach (IEnumerator move in new[] { lab.transLERP(play, new Vector3(2, 1, 0), 4), lab.transLERPlocal(play, new Vector3(-1, 0, 0), 4) }) {
			while (move.MoveNext()) Engine.Frame(0.01f);
		}
		Assert.Equal(-1f, play.transform.position.x);
		Assert.False(lab.transLERP(play, play.transform.position, 4).MoveNext());
		Assert.False(lab.transLERPlocal(play, play.transform.localPosition, 4).MoveNext());
		Assert.Equal(-1f, play.transform.position.x);
		GameObject parent = lab.GF("B_setting");
		parent.transform.localScale = new Vector3(2, 2, 1);
		GameObject copy = lab.INSTA(UnityEngine.Object.FindObjectsOfType<Menu>()[0].settingsLayer, parent, new Vector3(1, 2, 0), 0.5f, "copy");
		// Under a parent scaled by 2, the copy ends with world y 2 and lossy scale 1, and the
		// copied buttons are children of the copy.
		Assert.Equal((2f, 1f), (copy.transform.position.y, copy.transform.lossyScale.x));
		copy.SetActive(true);
		Assert.Equal(copy.transform, lab.GF("B_sound").transform.parent);
		Assert.Equal((12.8f, 7.2f), (lab.ScreenSizeInWorldCoords().x, lab.ScreenSizeInWorldCoords().y));
		Assert.Equal(128 / 255f, lab.FCOLOR(255, 128, 0).g);
	}

	[Fact]
	public void PauseFlagIsTheTimeScale() {
		// pause reads and writes Time.timeScale: true sets 0, false sets 1, and any other scale,
		// such as 0.5, reads as not paused.
		Play.Start();
		MApplication.instance.pause = true;
		Assert.Equal(0f, Time.timeScale);
		Time.timeScale = 0.5f;
		Assert.False(MApplication.instance.pause);
		MApplication.instance.pause = false;
		Assert.Equal(1f, Time.timeScale);
	}
}
