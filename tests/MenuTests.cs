/*
 * Tests for the main menu, its rate-us panel, the dialog buttons and the audio codes, each run
 * through the Engine and Host test drivers. Most tests call Open, which registers the MainMenu3D
 * scene, loads it and steps once so that the menu's start-up code runs. They then press or click
 * named scene objects, and check shared StaticVariables, PlayerPrefs, the loaded level, the opened
 * URLs and which Host audio clips are playing. The step counts used in timing assertions assume
 * fixed-length frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Every menu test that needs the scene built calls this first; one Engine.Step is enough for
	/// the start-up effects that the assertions read.
	/// </summary>
	static void Open()
	{
		Engine.AddScene("MainMenu3D", MainMenu3D.Build);
		Application.LoadLevel("MainMenu3D");
		Engine.Step();
	}

	static Sprite SoundSprite => GameObject.Find("Sound").GetComponent<SpriteRenderer>().sprite;

	[Fact]
	public void OpeningPlaysTheThemeShowsTheSoundStateAndIdlesTheRex()
	{
		Open();
		Assert.True(Host.Playing("bgMusic"));
		Assert.Equal("sound", SoundSprite.name);
		Assert.True(GameObject.Find("TRex").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("idleAct"));
		// Opening the menu increments Rateus_count, so a visit count of 1 does not open the panel.
		Assert.Equal(1, StaticVariables.Rateus_count);
		Assert.Null(GameObject.Find("RateUsPanel"));
		// Reloading the same level with sounds off checks that the start-up code reads
		// soundsEnabled on every load and shows the disabled sprite instead of starting the theme.
		StaticVariables.soundsEnabled = false;
		Application.LoadLevel("MainMenu3D");
		Engine.Step();
		Assert.Equal("sounddisable", SoundSprite.name);
		Assert.False(Host.Playing("bgMusic"));
	}

	/// <summary>
	/// The panel opens only for an even, non-zero visit count while Rated is 0. For example, count
	/// 2 with Rated 0 opens it, while 3, 0, or 2 with Rated 1 do not. The count rises by one in
	/// every case.
	/// </summary>
	[Theory]
	[InlineData(2, 0, true)]
	[InlineData(3, 0, false)]
	[InlineData(0, 0, false)]
	[InlineData(2, 1, false)]
	public void RateUsPanelOpensOnEvenVisitsUntilRated(int count, int rated, bool opens)
	{
		StaticVariables.Rateus_count = count;
		PlayerPrefs.SetInt("Rated", rated);
		Open();
		Assert.Equal(opens, GameObject.Find("RateUsPanel") != null);
		// While the panel is open, the Play button's DialogButton is disabled and the Sound sprite
		// is dimmed to alpha 0.5.
		Assert.Equal(!opens, GameObject.Find("Play").GetComponent<DialogButton>().enabled);
		Assert.Equal(opens ? 0.5f : 1f, GameObject.Find("Sound").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(count + 1, StaticVariables.Rateus_count);
	}

	[Fact]
	public void OlderTwinOpensTheSameWay()
	{
		StaticVariables.Rateus_count = 2;
		MainMenu3D.Build();
		// The original listener is disabled, and each public field of the twin is copied from it
		// by name. The twin's start-up then runs with the same scene references, and the
		// assertions check that it behaves like the original.
		MainMenuClickListeners menu = GameObject.Find("TRex").GetComponent<MainMenuClickListeners>();
		menu.enabled = false;
		Host.Add<MainSelectionClickListeners>(menu.gameObject, twin =>
		{
			foreach (var f in typeof(MainSelectionClickListeners).GetFields())
			{
				f.SetValue(twin, typeof(MainMenuClickListeners).GetField(f.Name).GetValue(menu));
			}
		});
		Engine.Step();
		Assert.True(Host.Playing("bgMusic"));
		Assert.Equal("sound", SoundSprite.name);
		Assert.True(menu.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("idleAct"));
		Assert.NotNull(GameObject.Find("RateUsPanel"));
		Assert.Equal(0.5f, GameObject.Find("Play").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(3, StaticVariables.Rateus_count);
	}

	[Fact]
	public void PlayClicksThenResetsAndLoadsLevelSelection()
	{
		Open();
		StaticVariables.mScore = 7;
		StaticVariables.time = 3;
		// The press only plays the click and leaves the score alone. The reset to score 0 and time
		// 240, and the level load, happen on release.
		Host.Press(GameObject.Find("Play"), true);
		Assert.True(Host.Playing("buttonClick"));
		Assert.Equal(7, StaticVariables.mScore);
		Host.Press(GameObject.Find("Play"), false);
		Assert.Equal(0, StaticVariables.mScore);
		Assert.Equal(240, StaticVariables.time);
		Assert.Equal("levelSelecetion", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonTurnsSoundsOffAndOn()
	{
		Open();
		// The first click turns sounds off, shows the "sound hvr" sprite and stops the theme. A
		// second click restores all three.
		Host.Click(GameObject.Find("Sound"));
		Assert.False(StaticVariables.soundsEnabled);
		Assert.Equal("sound hvr", SoundSprite.name);
		Assert.False(Host.Playing("bgMusic"));
		Host.Click(GameObject.Find("Sound"));
		Assert.True(StaticVariables.soundsEnabled);
		Assert.Equal("sound", SoundSprite.name);
		Assert.True(Host.Playing("bgMusic"));
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheirStorePages()
	{
		Open();
		Host.Click(GameObject.Find("RateUs"));
		Assert.Contains("/store/apps/details?id=", Application.openedURLs.Single());
		Assert.True(Host.Playing("buttonClick"));
		// The click source is stopped after each step so that the final Playing check can only
		// pass if releasing MoreApps plays the click itself.
		Host.Source("buttonClick").Stop();
		Host.Press(GameObject.Find("MoreApps"), true);
		Host.Source("buttonClick").Stop();
		Host.Press(GameObject.Find("MoreApps"), false);
		Assert.Contains("/store/apps/developer?id=", Application.openedURLs[1]);
		Assert.True(Host.Playing("buttonClick"));
	}

	[Fact]
	public void MenuRexRoarsOncePerTaggedStateAndCyclesIdleClips()
	{
		Open();
		GameObject rex = GameObject.Find("TRex");
		Animator animator = rex.GetComponent<Animator>();
		foreach ((string state, string clip) in new[] { ("roarThreat", "TrexRoarClip"), ("Base Layer.roarHigh", "TrexRoarHighClip"), ("idleBother", "breathingClip") })
		{
			// Each tagged state should play its clip once. After the clip is stopped and another
			// frame passes while the state is still active, it must not restart. Returning to
			// idleAct between cases clears that state.
			animator.Play(state);
			Engine.Step();
			Assert.True(Host.Playing(clip));
			Host.Source(clip).Stop();
			Engine.Step();
			Assert.False(Host.Playing(clip));
			animator.Play("idleAct");
			Engine.Step();
		}
		rex.GetComponent<MainMenuClickListeners>().runIdleAnim();
		Animation clips = rex.GetComponent<Animation>();
		// Both waits count from runIdleAnim. Rear-up has not started after 140 steps but has by
		// 160, and a second call reaches the sniff clip after 160 steps.
		Assert.True(clips.IsPlaying("horse_Idle_mm"));
		Engine.Step(140);
		Assert.False(clips.IsPlaying("horse_rear_up_mm"));
		Engine.Step(20);
		Assert.True(clips.IsPlaying("horse_rear_up_mm"));
		rex.GetComponent<MainMenuClickListeners>().runIdleAnim();
		Engine.Step(160);
		Assert.True(clips.IsPlaying("horse_sniff_mm"));
	}

	[Theory]
	[InlineData("Rate", 1)]
	[InlineData("NotNow", 0)]
	[InlineData("Feedback", 0)]
	public void RateUsPanelButtonsCloseIt(string button, int rated)
	{
		StaticVariables.Rateus_count = 2;
		Open();
		Engine.Step();
		// Console output is captured because only the Feedback button should write the email
		// activity name that is checked below.
		StringWriter console = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(console);
		Host.Click(GameObject.Find(button));
		Console.SetOut(stdout);
		Assert.Null(GameObject.Find("RateUsPanel"));
		Assert.True(GameObject.Find("Play").GetComponent<DialogButton>().enabled);
		Assert.Equal(1f, GameObject.Find("Play").GetComponent<SpriteRenderer>().color.a);
		// Only Rate stores Rated = 1. NotNow and Feedback close the panel without marking the game
		// as rated.
		Assert.Equal(rated, PlayerPrefs.GetInt("Rated"));
		Assert.Equal(button == "Feedback", console.ToString().Contains("com.oas.emailcompose.EmailActivity.instance"));
	}

	[Fact]
	public void SelectionStartsTheMusicOnTheMainCamera()
	{
		Host.Hud("Main Camera");
		Host.Add<SelectionClickListeners>(Host.Make("selection"));
		Engine.Step();
		Assert.True(Host.Playing("bgMusic"));
	}

	[Fact]
	public void DialogButtonRaisesTouchDownAndUpAndSwapsTextures()
	{
		Host.Hud();
		GameObject b = Host.Button("b", null, 2, 1);
		DialogButton d = b.GetComponent<DialogButton>();
		Sprite up = new Sprite(), down = new Sprite();
		d.hasTexture = true;
		d.texture1 = up;
		d.texture2 = down;
		// The counters show which events fired. Both disabled and inactive buttons must leave them
		// at one down and one up.
		int downs = 0, ups = 0;
		d.TouchDown_Click_Event += _ => downs++;
		d.TouchUp_Click_Event += _ => ups++;
		Engine.Step();
		Host.Press(b, true);
		// Press down raises only TouchDown and shows texture2. Release raises TouchUp and puts
		// texture1 back.
		Assert.Equal((1, 0), (downs, ups));
		Assert.Same(down, b.GetComponent<SpriteRenderer>().sprite);
		Host.Press(b, false);
		Assert.Equal((1, 1), (downs, ups));
		Assert.Same(up, b.GetComponent<SpriteRenderer>().sprite);
		d.SetDisable(true);
		Host.Click(b);
		d.SetDisable(false);
		d.SetActive(false);
		Host.Click(b);
		Assert.Equal((1, 1), (downs, ups));
	}

	[Fact]
	public void DialogButtonTakesAndroidTouchesOnButtonsOnly()
	{
		Camera cam = Host.Hud().GetComponent<Camera>();
		GameObject b = Host.Button("b", null, 2, 1), other = Host.Button("other", null, -2, 1);
		// Untagging the second button checks that Android touches are accepted only on tagged
		// buttons. A tap on it would add 10 to the total, so a total of 1 means only b responded.
		other.tag = "Untagged";
		int taps = 0;
		b.GetComponent<DialogButton>().TouchUp_Click_Event += _ => taps++;
		other.GetComponent<DialogButton>().TouchUp_Click_Event += _ => taps += 10;
		Application.platform = RuntimePlatform.Android;
		foreach (GameObject target in new[] { b, other })
		{
			Vector2 at = cam.WorldToScreenPoint(target.transform.position);
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Began });
			Engine.Step();
			Input.SetTouches(new Touch { position = at, phase = TouchPhase.Ended });
			Engine.Step();
		}
		Assert.Equal(1, taps);
	}

	[Fact]
	public void DialogButtonRescalesForOtherScreens()
	{
		Host.Hud();
		GameObject b = Host.Button("b", null, 3, 1);
		// At 1280x640, a button placed at x = 3 is expected at x = 4 with a scale of 4/3.
		Screen.SetResolution(1280, 640, true);
		Engine.Step();
		Assert.Equal(4f, b.transform.position.x, 4);
		Assert.Equal(4f / 3, b.transform.localScale.x, 4);
	}

	[Fact]
	public void AudioScriptPlaysEachCodesClip()
	{
		AudioScript audio = Host.Hud();
		Engine.Step();
		// Each playMusic code maps to one clip, for example 14 to the roar and 100 to the
		// level-selection music. -1 starts the theme.
		var codes = new[] { (-1, "bgMusic"), (2, "eatingClip"), (6, "walkClip"), (7, "runClip"), (13, "BarrelExplodeClip"), (14, "TrexRoarClip"), (15, "TrexRoarHighClip"),
			(16, "attackClip"), (17, "S_HouseHitClip"), (18, "B_HouseHitClip"), (19, "TreeFallClip"), (20, "breathingClip"), (100, "levelselection") };
		foreach ((int code, string clip) in codes)
		{
			audio.playMusic(code);
			Assert.True(Host.Playing(clip), clip);
		}
		audio.playButtonClickSound();
		Assert.True(Host.Playing("buttonClick"));
		audio.stopWalkingSound();
		Assert.False(Host.Playing("walkClip") || Host.Playing("runClip"));
		// Eating is restarted first so that stopPlayback is checked against a clip that is really
		// playing.
		audio.playMusic(2);
		audio.stopPlayback();
		Assert.False(Host.Playing("eatingClip") || Host.Playing("TrexRoarHighClip"));
	}

	[Fact]
	public void AudioScriptIsSilentWithSoundsOffAndMinusTwoStopsTheTheme()
	{
		AudioScript audio = Host.Hud();
		audio.playMusic(-1);
		// The theme is started before sounds are turned off. It keeps playing, while new effects
		// and clicks stay silent, and only code -2 stops it.
		StaticVariables.soundsEnabled = false;
		audio.playMusic(14);
		audio.playButtonClickSound();
		Assert.False(Host.Playing("TrexRoarClip") || Host.Playing("buttonClick"));
		Assert.True(Host.Playing("bgMusic"));
		audio.playMusic(-2);
		Assert.False(Host.Playing("bgMusic"));
	}
}
