/*
 * Tests for the in-level panels (pause, game over, home button, back-to-menu dialog) and for the
 * Timer, Utils, MultiresolutionObject and StaticVariables.reset helpers. Panel<T> builds a HUD and
 * a panel object, adds a button for each public field of T whose name ends in Button or Object,
 * then adds and fills T and steps once. The panel tests then check shared statics, the loaded
 * level and the recorded ad requests. Timing and click helpers drive Input and Engine.Step
 * directly.
 */
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
	// A level's panel: its buttons, the panel itself and the controls, named after the fields.
	static T Panel<T>(string hud = "HudCamera") where T : MonoBehaviour, new()
	{
		Host.Hud(hud);
		GameObject panel = Host.Make("panel");
		// Buttons are placed 3 units apart starting at x = -1 (-4 + 3), so no two overlap and
		// presses land on the right one.
		float x = -4;
		foreach (var f in typeof(T).GetFields())
		{
			if (f.Name.EndsWith("Button") || f.Name.EndsWith("Object"))
			{
				Host.Button(f.Name, panel, x += 3, 0);
			}
		}
		T c = Host.Add<T>(panel);
		Fill(c);
		Engine.Step();
		return c;
	}

	[Fact]
	public void PauseResumeHidesThePanelAndRestartsTimeAndTimer()
	{
		PauseMenuButtons p = Panel<PauseMenuButtons>();
		Time.timeScale = 0;
		StaticVariables.game_Pause = true;
		StaticVariables.RunTimer = false;
		p.Controls.SetActive(false);
		// Press down only plays the click. Release hides PauseObj, clears the pause flag, shows
		// Controls, restarts the timer and sets timeScale back to 1.
		Host.Press(p.NotNowButton, true);
		Assert.True(Host.Playing("buttonClick"));
		Host.Press(p.NotNowButton, false);
		Assert.False(p.PauseObj.activeSelf || StaticVariables.game_Pause);
		Assert.True(p.Controls.activeSelf && StaticVariables.RunTimer);
		Assert.Equal(1, Time.timeScale);
		Host.Click(p.MainMenuButton);
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverAsksAnAdAndRestartClearsTheRunBeforeTheReload()
	{
		Engine.AddScene("Scene1", () => Panel<GameOverButtons>());
		Application.LoadLevel("Scene1");
		GameOverButtons g = GameObject.Find("panel").GetComponent<GameOverButtons>();
		// Loading Scene1 with the game-over panel records one ad request with code 3. Resume
		// records a second one.
		Assert.Equal(new[] { 3 }, ConsoliAds.Instance.requests);
		g.Controls.SetActive(false);
		StaticVariables.isDinoDead = true;
		StaticVariables.mHealth = 10;
		StaticVariables.mScore = 30;
		StaticVariables.time = 5;
		Host.Click(g.ResumeButton);
		Assert.False(StaticVariables.isDinoDead || g.GameoverObj.activeSelf);
		// Resume restores a fresh run (health 100, score 0, time 240) before the reload.
		Assert.Equal((100f, 0, 240f), (StaticVariables.mHealth, StaticVariables.mScore, StaticVariables.time));
		Assert.True(g.Controls.activeSelf);
		Assert.Equal(new[] { 3, 3 }, ConsoliAds.Instance.requests);
		Host.Click(GameObject.Find("MainMenuButton"));
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
	}

	[Fact]
	public void HomeButtonClicksThenGoesToTheMenuWithAnAd()
	{
		HomeButton h = Panel<HomeButton>("Main Camera");
		Host.Press(h.HomeButtonObject, true);
		Assert.True(Host.Playing("buttonClick"));
		// No ad is requested on press. Code 0 is requested only on release, together with the menu
		// load.
		Assert.Empty(ConsoliAds.Instance.requests);
		Host.Press(h.HomeButtonObject, false);
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
		Assert.Equal(new[] { 0 }, ConsoliAds.Instance.requests);
	}

	static void ClickGui(float x, float y)
	{
		// Input uses a bottom-left origin and the GUI uses a top-left one, so y is flipped against
		// the screen height.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
		Engine.Step();
	}

	[Fact]
	public void BackToMenuDialogClosesOnNotNowAndLoadsTheMenuOnMainMenu()
	{
		GameMenu menu = Host.Add<GameMenu>(Host.Make("menu"));
		menu.Open();
		// The lower button (y 343.7) is NotNow and the upper one (y 296.3) is MainMenu. Clicking
		// MainMenu while the dialog is closed must do nothing.
		ClickGui(480, 343.7f);
		Assert.False(GameMenu.show);
		Assert.Equal("", Application.loadedLevelName);
		ClickGui(480, 296.3f);
		Assert.Equal("", Application.loadedLevelName);
		menu.Open();
		ClickGui(480, 296.3f);
		Assert.False(GameMenu.show);
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
	}

	[Fact]
	public void TimerLeavesPausedTimeOutAndTogglesEachPeriod()
	{
		Timer t = Host.Add<Timer>(Host.Make("timer"));
		// The ten steps before StartTimer are not counted. The later numbers fit 0.02 s per step:
		// 80 running steps give 1.6 s, and the 100 paused steps add nothing.
		Engine.Step(10);
		t.StartTimer();
		t.SetTimeDuration(1);
		Engine.Step(30);
		Assert.False(t.Toggle());
		Engine.Step(25);
		// At 1.1 s the first 1-second period has passed, so Toggle returns true once and false on
		// the next call.
		Assert.True(t.Toggle());
		Assert.False(t.Toggle());
		t.pause();
		Engine.Step(100);
		Assert.Equal(1, t.GetElapsedTime());
		t.resume();
		Engine.Step(25);
		Assert.Equal(1.6f, t.GetElapsedSeconds(), 3);
		Assert.False(t.Toggle());
		Engine.Step(30);
		Assert.True(t.Toggle());
		// Increment takes time off the elapsed value (2.2 becomes 1.2) and Decrement adds it back
		// (1.2 becomes 1.7). Decrementing by 5 stops the timer.
		t.Increment(1);
		Assert.Equal(1.2f, t.GetElapsedSeconds(), 3);
		t.Decrement(0.5f);
		Assert.Equal(1.7f, t.GetElapsedSeconds(), 3);
		t.Decrement(5);
		Assert.False(t.isStarted);
		t.StartTimer();
		t.Stop();
		Assert.False(t.isStarted || t.isPaused);
	}

	[Fact]
	public void UtilsScaleFromTheirDesignScreenAndReadNetworkAndBackKey()
	{
		// On the default screen, design coordinates 400 and 240 map to 480 and 320.
		Assert.Equal((480f, 320f), (Utils.getX(400), Utils.getY(240)));
		Assert.Equal((480f, 320f), (Utils.percX(400), Utils.percY(240)));
		Screen.SetResolution(1280, 640, true);
		Assert.Equal(2.4f, Utils.getVector3(new Vector3(2, 1, 0)).x, 4);
		GameObject o = Host.Make("o");
		o.transform.localPosition = new Vector3(3, 1, 0);
		Assert.Equal((4f / 3, 3f), (Utils.getMultiObjectX(o.transform), Utils.getMultiObjectY(o.transform)));
		Assert.Equal(4f, Utils.getMultiObjPosX(3), 4);
		Utils.makeMultiresObject(o.transform);
		Assert.Equal((4f / 3, 4f), (o.transform.localScale.x, o.transform.localPosition.x));
		Assert.False(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(Utils.isInternetConnected());
		Input.SetKey(KeyCode.Escape, true);
		// The back key is expected to read true only in the frame Escape goes down, and false
		// after one more step.
		Assert.True(new Utils().isBackKeyPressed());
		Engine.Step();
		Assert.False(new Utils().isBackKeyPressed());
	}

	[Fact]
	public void MultiresolutionObjectRescalesItsInsetAtStart()
	{
		GUITexture g = Host.Add<GUITexture>(Host.Make("t"), t => t.pixelInset = new Rect(80, 48, 160, 96));
		Host.Add<MultiresolutionObject>(g.gameObject);
		Engine.Step();
		// The inset's x values are scaled by 1.2 (80 to 96, 160 to 192) and its y values by 4/3
		// (48 to 64, 96 to 128).
		Assert.Equal(new Rect(96, 64, 192, 128), g.pixelInset);
	}

	[Fact]
	public void ResetRestoresARunsStaticValues()
	{
		StaticVariables.isDinoMoving = StaticVariables.isDinoDead = StaticVariables.game_Pause = true;
		StaticVariables.RunTimer = StaticVariables.soundsEnabled = false;
		StaticVariables.mHealth = StaticVariables.score_increment = StaticVariables.health_decrement = 1;
		StaticVariables.reset();
		// After reset, all four flags are false, soundsEnabled included, RunTimer is true, health
		// is 100, the score increment is 5 and the health decrement is 10.
		Assert.False(StaticVariables.isDinoMoving || StaticVariables.isDinoDead || StaticVariables.game_Pause || StaticVariables.soundsEnabled);
		Assert.True(StaticVariables.RunTimer);
		Assert.Equal((100f, 5, 10), (StaticVariables.mHealth, StaticVariables.score_increment, StaticVariables.health_decrement));
	}
}
