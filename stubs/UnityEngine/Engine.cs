// A stand-in of the Unity engine, which no registry serves: its frame with a plain physics step, run one
// at a time by the game's start, and the time, input, levels, GUI and PlayerPrefs that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		//The start's builders of the scenes, by the numbers that the scripts load
		public static Action[] scenes;
		public static readonly List<GameObject> scene = new List<GameObject>();

		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, decimal due, decimal rate)> invokes = new List<(MonoBehaviour, string, decimal, decimal)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static readonly HashSet<Renderer> seen = new HashSet<Renderer>();

		//Drops the scene in play and builds the one of that number
		public static void Load(int level)
		{
			Application.pending = -1;
			scene.Clear();
			destroyed.Clear();
			invokes.Clear();
			started.Clear();
			touching.Clear();
			seen.Clear();
			Application.loadedLevel = level;
			scenes[level]();
		}

		//One frame with these keys held, a click on the button of that caption and text typed into the text field
		public static void Frame(KeyCode[] keys, string click = null, string typed = null)
		{
			//A scene asked for in the last frame is loaded before this one, which it shows
			if (Application.pending >= 0)
				Load(Application.pending);

			Input.held = keys;
			GUI.clicked = click;
			GUI.typed = typed;

			List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

			//Start once before a behaviour's first Update, in creation order
			foreach (MonoBehaviour behaviour in behaviours)
				if (started.Add(behaviour))
					behaviour.Message("Start");

			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Message("Update");

			for (int i = 0; i < invokes.Count; i++)
			{
				var (behaviour, method, due, rate) = invokes[i];

				if (due <= Time.now)
				{
					invokes[i] = (behaviour, method, due + rate, rate);
					behaviour.Message(method);
				}
			}

			Step();
			GUI.drawn.Clear();

			foreach (MonoBehaviour behaviour in behaviours)
			{
				GUI.color = Color.white;
				behaviour.Message("OnGUI");
			}

			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			invokes.RemoveAll(i => !scene.Contains(i.behaviour.gameObject));
			Time.now += 0.02m * (decimal)Time.timeScale;
			Input.last = keys;
		}

		//The physics step on scaled time: gravity and velocity move the bodies that aren't kinematic, then the
		//drawn objects that first overlap, one with a rigidbody, and those that leave the camera's view are told
		static void Step()
		{
			foreach (Rigidbody body in scene.SelectMany(g => g.components).OfType<Rigidbody>())
				if (!body.isKinematic)
				{
					body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				}

			List<GameObject> drawn = scene.Where(g => g.renderer != null && !destroyed.Contains(g)).ToList();
			HashSet<(GameObject, GameObject)> overlapping = new HashSet<(GameObject, GameObject)>();

			for (int i = 0; i < drawn.Count; i++)
				for (int j = i + 1; j < drawn.Count; j++)
					if ((drawn[i].rigidbody != null || drawn[j].rigidbody != null) && Overlap(drawn[i].renderer.bounds, drawn[j].renderer.bounds)
						&& overlapping.Add((drawn[i], drawn[j])) && !touching.Contains((drawn[i], drawn[j])))
					{
						drawn[i].SendMessage("OnCollisionEnter", new Collision { gameObject = drawn[j] });
						drawn[j].SendMessage("OnCollisionEnter", new Collision { gameObject = drawn[i] });
					}

			touching = overlapping;

			//An orthographic view, as wide as the screen, at any depth
			Camera camera = Camera.main;
			Bounds view = new Bounds(camera.transform.position, new Vector3(camera.orthographicSize * 2 * Screen.width / Screen.height, camera.orthographicSize * 2, float.PositiveInfinity));

			foreach (GameObject g in drawn)
				if (Overlap(g.renderer.bounds, view))
					seen.Add(g.renderer);
				else if (seen.Remove(g.renderer))
					g.SendMessage("OnBecameInvisible");
		}

		//Bounds that overlap on each axis; touching edges don't
		static bool Overlap(Bounds a, Bounds b)
		{
			return Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y
				&& Math.Abs(a.center.z - b.center.z) * 2 < a.size.z + b.size.z;
		}
	}

	public static class Application
	{
		internal static int pending = -1;

		public static int loadedLevel { get; internal set; }

		//The new scene is loaded after this frame
		public static void LoadLevel(int index)
		{
			pending = index;
		}
	}

	//The keys held this frame and the last
	public static class Input
	{
		internal static KeyCode[] held = { };
		internal static KeyCode[] last = { };

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !last.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && last.Contains(key);
		}
	}

	//Game time at a fixed 50 frames a second, scaled by timeScale
	public static class Time
	{
		internal static decimal now;

		public static float timeScale = 1;

		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)now; } }
	}

	//From the seed that the start gives, so that a run repeats
	public static class Random
	{
		static System.Random generator;

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Screen
	{
		public const int width = 800;
		public const int height = 500;
	}

	//What each control draws is recorded, with its colour, for the start to print
	public static class GUI
	{
		public static readonly List<(string text, Color color)> drawn = new List<(string, Color)>();
		internal static string clicked;
		internal static string typed;

		public static GUISkin skin;
		public static Color color = Color.white;

		public static void Label(Rect position, string text)
		{
			drawn.Add((text, color));
		}

		public static void Box(Rect position, string text)
		{
			drawn.Add((text, color));
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add(("[" + text + "]", color));
			return text == clicked;
		}

		//The text typed in this frame, cut to maxLength, else the text given
		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null)
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;

			drawn.Add((text, color));
			return text;
		}
	}

	//Kept in a plain text file in the working directory, a key=value line each
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		//Reads the file again, as the engine does when the game starts
		public static void Load()
		{
			prefs = new Dictionary<string, string>();

			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		static Dictionary<string, string> Prefs()
		{
			if (prefs == null)
				Load();

			return prefs;
		}

		public static bool HasKey(string key)
		{
			return Prefs().ContainsKey(key);
		}

		public static string GetString(string key)
		{
			string value;
			return Prefs().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Prefs()[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void Save()
		{
			File.WriteAllLines(file, Prefs().Select(p => p.Key + "=" + p.Value));
		}
	}
}
