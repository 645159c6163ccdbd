// Does the Unity player's part: builds the scenes, loads Menu, and plays from typed commands,
// printing what the screen holds after each one.
using System;
using System.Linq;
using UnityEngine;

public static class Player {
	// Seconds of simulated time a frame.
	public const float frame = 0.02f;

	public static void Main() {
		Start();
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string error = Do(line);
			if (error != null) {
				Console.WriteLine(error);
			} else if (Engine.quit) {
				Console.WriteLine("the player ends");
			} else {
				Print();
			}
		}
	}

	public static void Start() {
		Scenes.Register();
		Engine.Load("Menu");
		Engine.Frame(frame);
	}

	// Runs one command and the frames after it; returns what was wrong with it, or null.
	public static string Do(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Engine.played.Clear();
		int frames = 2;
		try {
			switch (words.Length == 0 ? "" : words[0]) {
				case "click":
					if (!Engine.Click(words[1])) {
						return "nothing to click named " + words[1];
					}
					break;
				case "key":
					Engine.Press(Enum.Parse<KeyCode>(words[1]));
					break;
				case "wait":
					frames = (int)Math.Ceiling(float.Parse(words[1]) / frame);
					break;
				case "screen":
					Screen.width = int.Parse(words[1]);
					Screen.height = int.Parse(words[2]);
					break;
				default:
					throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			return "commands: click NAME, key NAME, wait SECONDS, screen WIDTH HEIGHT, quit";
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Engine.Frame(frame);
		}
		return null;
	}

	// The sounds started by the last command at a volume above 0.
	public static string[] Sounds() {
		return Engine.played.Where(s => s.volume > 0).Select(s => s.name).ToArray();
	}

	public static void Print() {
		Console.WriteLine("== " + Engine.scene);
		Rect view = MApplication.instance.worldViewArea;
		Vector3 back = GameObject.Find("back").renderer.bounds.size;
		Console.WriteLine($"  view: screen {Screen.width}x{Screen.height}, world {view.width}x{view.height}, background {back.x}x{back.y}");
		foreach (MLabel label in UnityEngine.Object.FindObjectsOfType<MLabel>()) {
			Vector3 scale = label.transform.lossyScale;
			if (label.renderer.enabled && scale.x != 0 && scale.y != 0) {
				Console.WriteLine("  " + label.name + ": " + label.text.Replace("\n", "\n      "));
			}
		}
		Console.WriteLine("  buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<MButton>().Where(b => b.collider2D.enabled)
			.Select(b => b.alpha < 1 ? b.name + " (alpha " + b.alpha + ")" : b.name)));
		Console.WriteLine("  sounds: " + string.Join(" ", Sounds()));
		foreach (string drawing in Engine.drawn.Distinct()) {
			Console.WriteLine("  drawn: " + drawing);
		}
	}
}
