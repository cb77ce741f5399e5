// Stand-in for the Unity engine: animation, audio, sprites, GUI textures, the immediate GUI and
// the Android bridge. There are no assets here: states, clips and sprites are names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// There is no controller asset: the current state is the one last played, and a state's tag
	// is its own name, with or without "Base Layer.".
	public class Animator : Behaviour
	{
		private static readonly Dictionary<int, string> stateNames = new Dictionary<int, string>();
		private int current;

		// FNV-1a over the name's characters.
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name)
			{
				hash = (hash ^ c) * 16777619;
			}
			stateNames[(int)hash] = name;
			return (int)hash;
		}

		public void Play(int stateNameHash, int layer = -1)
		{
			current = stateNameHash;
		}

		public void Play(string stateName, int layer = -1)
		{
			Play(StringToHash(stateName), layer);
		}

		// With no controller, no transition follows a trigger.
		public void SetTrigger(string name) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			stateNames.TryGetValue(current, out string state);
			return new AnimatorStateInfo { nameHash = current, state = state };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public int nameHash { get; internal set; }

		public bool IsTag(string tag)
		{
			return state != null && (state == tag || state == "Base Layer." + tag);
		}
	}

	// The legacy Animation: it keeps which clips play.
	public class Animation : Behaviour
	{
		private readonly HashSet<string> playing = new HashSet<string>();

		public bool Play(string animation)
		{
			playing.Clear();
			playing.Add(animation);
			return true;
		}

		public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f)
		{
			playing.Add(animation);
		}

		public void Stop()
		{
			playing.Clear();
		}

		public bool IsPlaying(string name)
		{
			return playing.Contains(name);
		}
	}

	public class AudioClip : Object
	{
		// A blank clip: there is no sound to hear here.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayDelayed(float delay)
		{
			Play();
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		private Material own;

		public Material material => own ?? (own = new Material());
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Sprite : Object
	{
		public Rect rect { get; internal set; }
		public Rect textureRect { get; internal set; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }

		// Inside the screen rect whose corner is the position times the screen plus the inset's
		// corner, and whose size is the inset's plus the scale times the screen.
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
			return r.Contains(screenPosition);
		}
	}

	// The immediate GUI, in its own space: y runs down from the top, relative to the window.
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		private static Vector2 window;

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Vector2 outer = window;
			window = new Vector2(clientRect.x, clientRect.y);
			try
			{
				func(id);
			}
			finally
			{
				window = outer;
			}
			return clientRect;
		}

		// True when the mouse button was released this frame inside the rect.
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(m.x - window.x, Screen.height - m.y - window.y));
		}
	}

	// There is no Java VM here: a call is printed, and what it returns is an object standing for
	// the Java object it would hand back.
	public class AndroidJavaObject
	{
		protected readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android call " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName + "()") : default;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
