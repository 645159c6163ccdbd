using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scenes as the player does, on a fresh start of the program.
static class Play {
	public static void Start(string prefs = null) {
		PlayerPrefs.path = prefs ?? Path.GetTempFileName();
		typeof(MApplication).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Menu.isSettings = false;
		Game.LEVEL = 1;
		Time.timeScale = 1;
		Engine.quit = false;
		Screen.width = 1280;
		Screen.height = 720;
		Player.Start();
	}

	public static void Do(params string[] commands) {
		foreach (string command in commands) {
			Assert.Null(Player.Do(command));
		}
	}

	public static void Set(int level) {
		Game.LEVEL = level;
		Engine.Load("Game");
		Engine.Frame(Player.frame);
	}

	// Unity keeps no fixed Update order between scripts: this sends to the last-built objects first.
	public static void Reverse() => ((List<GameObject>)typeof(Engine).GetField("objects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Reverse();

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static string Label(string name) => Find<MLabel>(name).text;

	// The shown question's line of Game.questions: its first field is the question, and all its
	// answers are shown.
	public static string[] Line() {
		string shown = Label("L_0").Replace("\n", "").Trim();
		string[] answers = Enumerable.Range(1, 5).Where(i => Find<MLabel>("L_" + i).renderer.enabled).Select(i => Label("L_" + i)).ToArray();
		return Game.questions[Game.LEVEL].Split('\n').Select(l => l.Split('$'))
			.FirstOrDefault(f => f[0].Trim() == shown && f.Skip(1).All(answers.Contains));
	}

	// The answer button whose label holds the line's right answer, or 0.
	public static int Right() {
		string[] line = Line();
		return Enumerable.Range(1, 5).FirstOrDefault(i => Find<MLabel>("L_" + i).renderer.enabled && Label("L_" + i) == line?[1]);
	}

	public static void Answer(bool right) {
		int button = Right();
		Do("click B_" + (right ? button : button % 2 + 1));
	}
}
