// Stand-in for the Unity engine (UnityEngine): the player loop, scenes, time, input and the player's settings,
// only the members that the game and the example call. Not Unity's code. Engine is this stand-in's own: the host
// (example/) registers its scenes with it and runs one frame a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static string levelToLoad;
		static List<Routine> routines = new List<Routine>();
		static HashSet<Tuple<BoxCollider, BoxCollider>> contacts = new HashSet<Tuple<BoxCollider, BoxCollider>>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
		}

		public static void AddScene (string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static List<GameObject> Live () {
			return objects.FindAll(o => !o.prefab);
		}

		// Messages are found by name, private ones too; an exception is printed and the frame goes on.
		internal static void Send (MonoBehaviour target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		// Start comes once, before a behaviour's first Update.
		static void Each (string message) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (b.enabled && !(message == "Start" && b.started)) {
					b.started |= message == "Start";
					Send(b, message);
				}
			}
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step (Routine routine) {
			if (!routine.steps.MoveNext()) {
				routines.Remove(routine);
			}
			else if (routine.steps.Current is WaitForSeconds) {
				routine.until = Time.time + ((WaitForSeconds)routine.steps.Current).seconds;
			}
		}

		static void Collide () {
			List<BoxCollider> boxes = new List<BoxCollider>(Object.FindObjectsOfType<BoxCollider>());
			foreach (BoxCollider a in boxes) {
				if (a.GetComponent<Rigidbody>() == null) {
					continue;
				}
				foreach (BoxCollider b in boxes) {
					Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(a, b);
					if (a == b || !a.Overlaps(b)) {
						contacts.Remove(pair);
					}
					else if (contacts.Add(pair)) {
						a.gameObject.components.FindAll(c => c is MonoBehaviour).ForEach(c => Send((MonoBehaviour)c, "OnCollisionEnter", new Collision()));
					}
				}
			}
		}

		static void Remove (GameObject o) {
			objects.Remove(o);
			routines.RemoveAll(r => r.owner.gameObject == o);
			foreach (Component c in o.components) {
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) {
					Send((MonoBehaviour)c, "OnDisable");
				}
			}
		}

		public static void Frame () {
			Time.time += Time.deltaTime;
			Each("Start");
			Each("Update");
			foreach (Routine routine in routines.ToArray()) {
				if (Time.time >= routine.until) {
					Step(routine);
				}
			}
			Each("OnGUI");
			Collide();
			foreach (GameObject o in doomed.ToArray()) {
				Remove(o);
			}
			doomed.Clear();
			if (levelToLoad != null) {
				int level = scenes.FindIndex(s => s.Key == levelToLoad);
				levelToLoad = null;
				objects.FindAll(o => !o.kept).ForEach(Remove);
				Application.loadedLevel = level;
				scenes[level].Value();
			}
			Input.wasHeld = Input.mouseHeld;
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float time;
		/// <summary>
		/// This stub fixes deltaTime at timeScale/60, so at scale 1 each Frame call adds exactly
		/// 1/60 to Time.time; Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Screen {
		/// <summary>
		/// The stub always reports 800 by 480, unlike Unity, which gives the size of the real
		/// screen or window.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode { A, D, LeftArrow, RightArrow }

	// The host sets the pointer, the mouse button and the keys held down.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static bool wasHeld;

		/// <summary>
		/// The stub never reports a touch and ignores the button number, so every button reads the
		/// single held flag; Unity counts real touches and checks the button asked for.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButton (int button) { return mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return mouseHeld && !wasHeld; }
		public static bool GetMouseButtonUp (int button) { return !mouseHeld && wasHeld; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
	}

	public static class Application {
		public static int targetFrameRate;
		public static int loadedLevel;

		// Takes effect at the frame's end, as in Unity.
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }

		/// <summary>
		/// Here the address is only printed, whereas Unity opens it in a browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("Open URL: " + url); }
	}

	// Kept in a file in the working folder, so that it lasts from one run to the next.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values () {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
			}
			return values;
		}

		public static int GetInt (string key) {
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}
}
