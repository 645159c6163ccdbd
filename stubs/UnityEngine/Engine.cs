// Stands in for the Unity engine's player loop: loads a scene through the builder registered under
// its name, sends Start, Update, LateUpdate, OnGUI, OnMouseDown and OnMouseUp to the behaviours, and
// delivers clicks and key presses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>What builds each scene's objects, by scene name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static bool quit;
		/// <summary>Sounds started since last cleared.</summary>
		public static List<AudioSource> played = new List<AudioSource>();
		/// <summary>What GUI.DrawTexture drew in the last frame.</summary>
		public static List<string> drawn = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		internal static KeyCode? down;
		static KeyCode? pressed;
		static GameObject clicked;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Drops the old scene's objects and builds the named one.</summary>
		public static void Load(string name)
		{
			objects.Clear();
			pendingLevel = null;
			clicked = null;
			scene = name;
			scenes[name]();
		}

		/// <summary>Queues a click for the next frame; false when no active object of that name has an enabled Collider2D.</summary>
		public static bool Click(string name)
		{
			GameObject target = GameObject.Find(name);
			if (target == null || target.collider2D == null || !target.collider2D.enabled)
				return false;
			clicked = target;
			return true;
		}

		/// <summary>GetKeyDown sees the key during the next frame only.</summary>
		public static void Press(KeyCode key)
		{
			pressed = key;
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			down = pressed;
			pressed = null;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			List<MonoBehaviour> running = behaviours.Where(b => b.started && b.gameObject.activeInHierarchy).ToList();
			if (clicked != null)
			{
				List<MonoBehaviour> targets = clicked.components.OfType<MonoBehaviour>().ToList();
				clicked = null;
				targets.ForEach(b => Send(b, "OnMouseDown"));
				targets.ForEach(b => Send(b, "OnMouseUp"));
			}
			running.ForEach(b => Send(b, "Update"));
			running.ForEach(b => Send(b, "LateUpdate"));
			drawn.Clear();
			running.ForEach(b => Send(b, "OnGUI"));
			down = null;
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Calls the message by name, public or not, declared on the class or the nearest base class.</summary>
		static void Send(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				messages[(type, message)] = method;
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
