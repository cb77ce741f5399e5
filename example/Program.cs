// The start. Unity calls the game's scripts; it does not run here, so this plays the host for the
// first scene, MainMenu3D, and no more: it builds the scene's objects with the game's own
// components on the engine stand-in (stubs/UnityEngine), runs frames, clicks Play with the mouse
// and prints what the game did.
using System;
using System.Linq;
using UnityEngine;

Engine.AddScene("MainMenu3D", MainMenu3D.Build);
Application.LoadLevel("MainMenu3D");
Engine.Step(5);
Console.WriteLine("scene: " + Application.loadedLevelName);
Console.WriteLine("theme playing: " + Host.Playing("bgMusic"));
Console.WriteLine("sound button shows: " + GameObject.Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
Host.Click(GameObject.Find("Play"));
Console.WriteLine("Play clicked, scene loaded: " + Application.loadedLevelName);

// The objects MainMenu3D holds, with the game's components, their fields set as the scene sets them.
public static class MainMenu3D
{
	public static void Build()
	{
		Host.Hud();
		GameObject buttons = Host.Make("Buttons");
		GameObject play = Host.Button("Play", buttons, 0, -3);
		GameObject sound = Host.Button("Sound", buttons, -3, -3);
		GameObject rateUs = Host.Button("RateUs", buttons, 3, -3);
		GameObject moreApps = Host.Button("MoreApps", buttons, 6, -3);
		GameObject panel = Host.Make("RateUsPanel");
		panel.SetActive(false);
		GameObject rate = Host.Button("Rate", panel, -2, 1), notNow = Host.Button("NotNow", panel, 0, 1), feedback = Host.Button("Feedback", panel, 2, 1);
		Host.Add<RateUsButtons>(panel, r => { r.RateUsButton = rate; r.NotNowButton = notNow; r.FeedBackButton = feedback; r.RateUsObj = panel; r.HUDButtons = buttons; });
		GameObject trex = Host.Make("TRex");
		Host.Add<Animator>(trex);
		Host.Add<Animation>(trex);
		Host.Add<MainMenuClickListeners>(trex, m => { m.RateUsObj = panel; m.MoreApps = moreApps; m.Sound = sound; m.Play = play; m.RateUs = rateUs; m.player = trex.transform; m.Buttons = buttons; });
	}
}

// What a scene file and the player would do for the game's objects.
public static class Host
{
	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.SetParent(parent?.transform);
		return o;
	}

	// Adds a component while its object is held inactive, so that it wakes once its fields are
	// set, as a loaded scene's components do.
	public static T Add<T>(GameObject o, Action<T> set = null) where T : Component, new()
	{
		bool active = o.activeSelf;
		o.SetActive(false);
		T c = o.AddComponent<T>();
		set?.Invoke(c);
		o.SetActive(active);
		return c;
	}

	// The camera the HUD is seen through, with the AudioScript and its clips (blank: no sound here).
	public static AudioScript Hud(string name = "HudCamera")
	{
		GameObject cam = Make(name, null, "HUDCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(cam);
		return Add<AudioScript>(cam, a =>
		{
			foreach (var f in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			{
				f.SetValue(a, AudioClip.Create(f.Name, 44100, 1, 44100, false));
			}
		});
	}

	// A DialogButton as the menus hold one: a sprite and a collider tagged Button.
	public static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject b = Make(name, parent, "Button");
		b.transform.position = new Vector3(x, y, 0);
		Add<SpriteRenderer>(b);
		Add<Collider>(b);
		Add<DialogButton>(b);
		return b;
	}

	// Presses the mouse over an object for a frame, then releases it for another.
	public static void Click(GameObject target)
	{
		Press(target, true);
		Press(target, false);
	}

	// Moves the mouse over an object, presses or releases its button and runs a frame.
	public static void Press(GameObject target, bool down)
	{
		Camera cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		Input.mousePosition = cam.WorldToScreenPoint(target.transform.position);
		Input.SetMouseButton(0, down);
		Engine.Step();
	}

	// The HUD's source for that clip.
	public static AudioSource Source(string clip)
	{
		return GameObject.FindGameObjectWithTag("HUDCamera").GetComponents<AudioSource>().First(s => s.clip.name == clip);
	}

	public static bool Playing(string clip)
	{
		return Source(clip).isPlaying;
	}
}
