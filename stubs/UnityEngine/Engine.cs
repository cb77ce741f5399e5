// Stand-in for the Unity engine: the player loop, levels, time, input, screen, application,
// player prefs, the console and resources. Engine is the host's side: Step runs frames,
// AddScene gives the builder of a scene, Clear empties the world between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> levels = new List<string>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static string pendingLevel;
		private static bool inFrame;
		private static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		public static void AddScene(string name, Action build)
		{
			builders[name] = build;
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
		}

		// One frame is 0.02 s of real time: Start, FixedUpdate, contacts, Update, coroutines, OnGUI,
		// then a pending level load and the end of this frame's input edges.
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				inFrame = true;
				frame++;
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.clock += 0.02 * Time.timeScale;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.Runs && !b.started)
					{
						b.started = true;
						Send(b, "Start", null);
					}
				}
				// FixedUpdate runs once in each frame whatever the time step, where Unity runs it
				// zero, one or more times per frame to keep a fixed rate.
				if (Time.timeScale > 0)
				{
					Call("FixedUpdate");
				}
				Physics.Contacts();
				Call("Update");
				RunRoutines();
				Call("OnGUI");
				inFrame = false;
				if (pendingLevel != null)
				{
					string level = pendingLevel;
					pendingLevel = null;
					Load(level);
				}
				Input.EndFrame();
			}
		}

		public static void Clear()
		{
			Unload();
			builders.Clear();
			levels.Clear();
			pendingLevel = null;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.clock = Time.levelStart = 0;
			Input.Clear();
			Screen.SetResolution(960, 640, true);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.internetReachability = NetworkReachability.NotReachable;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Application.openedURLs.Clear();
		}

		internal static void LoadLevel(string name)
		{
			if (inFrame)
			{
				pendingLevel = name;
			}
			else
			{
				Load(name);
			}
		}

		private static void Load(string name)
		{
			Unload();
			// An unknown name becomes a new level with an empty world, while Unity refuses a level
			// missing from the build settings and logs an error.
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			Application.loadedLevel = levels.IndexOf(name);
			Application.loadedLevelName = name;
			Time.levelStart = Time.clock;
			if (builders.TryGetValue(name, out Action build))
			{
				build();
			}
		}

		private static void Unload()
		{
			// Objects are only flagged destroyed and none survive, with no OnDisable or OnDestroy
			// sent, where Unity sends both and keeps objects marked DontDestroyOnLoad.
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			Physics.contacts.Clear();
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>().ToList();
		}

		private static void Call(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.Runs && b.started)
				{
					Send(b, message, null);
				}
			}
		}

		private static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && r.frame < frame && Time.clock + 1e-6 >= r.until && !Advance(r))
				{
					routines.Remove(r);
				}
			}
		}

		// Runs a routine to its next yield; false once it has ended.
		internal static bool Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return false;
			}
			r.frame = frame;
			// Any other yielded value, a Coroutine included, resumes it on the next frame, while
			// Unity waits for a yielded Coroutine to finish.
			r.until = Time.clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		// Finds a message by name, private ones too, taking its argument or none.
		internal static void Send(MonoBehaviour target, string message, object argument)
		{
			Type type = target.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == message && m.GetParameters().Length <= 1).ToArray();
					method = found.FirstOrDefault(m => m.GetParameters().Length == 1) ?? found.FirstOrDefault();
				}
				messages[(type, message)] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				// A message declared as IEnumerator, such as Start, is only invoked and its
				// routine dropped, so its body never runs; Unity runs it as a coroutine.
				method.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, the error is logged and the frame goes on.
				Debug.LogException(e.InnerException);
			}
		}
	}

	public static class Time
	{
		internal static double clock;
		internal static double levelStart;

		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad => (float)(clock - levelStart);
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	// The host sets the input before a Step; an edge holds during the first frame after the change.
	public static class Input
	{
		private static readonly HashSet<int> buttons = new HashSet<int>();
		private static readonly HashSet<int> buttonsDown = new HashSet<int>();
		private static readonly HashSet<int> buttonsUp = new HashSet<int>();
		private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		private static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; set; }

		public static void SetMouseButton(int button, bool down)
		{
			if (down ? buttons.Add(button) : buttons.Remove(button))
			{
				(down ? buttonsDown : buttonsUp).Add(button);
			}
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down ? keys.Add(key) : keys.Remove(key))
			{
				(down ? keysDown : keysUp).Add(key);
			}
		}

		public static void SetTouches(params Touch[] current)
		{
			touches = current;
		}

		public static bool GetMouseButton(int button) => buttons.Contains(button);
		public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
		public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		internal static void EndFrame()
		{
			buttonsDown.Clear();
			buttonsUp.Clear();
			keysDown.Clear();
			keysUp.Clear();
		}

		internal static void Clear()
		{
			EndFrame();
			buttons.Clear();
			keys.Clear();
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public enum KeyCode { Escape = 27, M = 109 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// fullscreen is ignored and the size changes at once; Unity applies a resolution
			// change when the current frame ends.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		// The URLs the game asked to open; nothing is opened here.
		public static readonly List<string> openedURLs = new List<string>();

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get; set; }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		// Applied at the end of the frame, or at once outside a frame.
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(Engine.levels[index]);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}

		/// <summary>
		/// Does nothing here; a Unity player closes.
		/// </summary>
		public static void Quit() { }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		internal static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}

	public static class Resources
	{
		// Loads Resources/<path>.png beside the build output as a Sprite of that name; null when absent.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (systemTypeInstance != typeof(Sprite) || !File.Exists(file))
			{
				return null;
			}
			byte[] png = File.ReadAllBytes(file);
			// the PNG header's IHDR chunk holds the width and height, big-endian, at bytes 16 and 20
			float w = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
			float h = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
			return new Sprite { name = Path.GetFileName(path), rect = new Rect(0, 0, w, h), textureRect = new Rect(0, 0, w, h) };
		}
	}
}
