/*
 * Level tests that build the level-selection unlocker and a Scene1 of plain named objects, then
 * check which images, locks, creatures, panels and prefs each level number sets. Level stores the
 * zero-based leveldata, loads Scene1 through its registered builder and steps once, so the handler
 * is checked after its first frame. Ad requests and the loaded scene name are asserted directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	// The levelSelecetion scene: the unlocker with its loading images and lock overlays, all shown.
	static LevelUnlocker Selection()
	{
		Host.Hud();
		// Fill creates every image and lock object active, the state each test starts from.
		return Host.Add<LevelUnlocker>(Host.Make("unlocker"), Fill);
	}

	// Scene1 as levelHandler sees it: each of its objects named after its field.
	static void Scene1()
	{
		foreach (string name in new[] { "carnotaurus", "velociraptor", "stegosaurus", "parasaurolophus", "Dushman_velociraptor", "Dushman_velociraptor1" })
		{
			Host.Add<MovementAI>(Host.Make(name));
		}
		Host.Add<GravityScript>(Host.Make("hero"));
		foreach (string name in new[] { "horse", "horse1", "horse2" })
		{
			Host.Add<goinghome>(Host.Make(name), g => g.enabled = false);
		}
		Host.Add<levelHandler>(Host.Make("handler"), h =>
		{
			Fill(h);
			// Fill only fills GameObject fields, not arrays, so allthings is set by hand after it.
			h.allthings = new[] { Host.Make("thing") };
		});
	}

	static levelHandler Level(int data)
	{
		// leveldata is stored before the load because the handler's setup depends on it; the
		// handler is then fetched by the name Scene1 gave it.
		PlayerPrefs.SetInt("leveldata", data);
		Engine.AddScene("Scene1", Scene1);
		Application.LoadLevel("Scene1");
		Engine.Step();
		return GameObject.Find("handler").GetComponent<levelHandler>();
	}

	[Fact]
	public void SelectionHidesImagesAndLocksUnlockedLevels()
	{
		PlayerPrefs.SetString("Level_3_Unlocked", "true");
		PlayerPrefs.SetString("Level_8_Unlocked", "true");
		// Level 3 and level 8 are unlocked by their flags and level 5 by leveldata 4, level five
		// counted from zero; levels 2, 4 and 7 keep their locks.
		PlayerPrefs.SetInt("leveldata", 4);
		LevelUnlocker u = Selection();
		Engine.Step();
		Assert.DoesNotContain(Enumerable.Range(1, 8), n => ((GameObject)typeof(LevelUnlocker).GetField("image" + n).GetValue(u)).activeSelf);
		Assert.True(u.level2Unlock.activeSelf);
		Assert.False(u.level3Unlock.activeSelf);
		Assert.True(u.level4Unlock.activeSelf);
		Assert.False(u.level5Unlock.activeSelf);
		Assert.True(u.level7Unlock.activeSelf);
		Assert.False(u.level8Unlock.activeSelf);
		// Raising unLockLevel to 7 clears level 7's lock on the next step; Escape then returns to
		// the main menu.
		u.unLockLevel = 7;
		Engine.Step();
		Assert.False(u.level7Unlock.activeSelf);
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
	}

	[Fact]
	public void EachLevelButtonAsksAnAdAndLoadsScene1AtItsLevel()
	{
		for (int n = 1; n <= 8; n++)
		{
			// Ad requests are cleared only when the test starts, so after button n there are n
			// requests of 1.
			LevelUnlocker u = Selection();
			Engine.Step();
			GameObject image = (GameObject)typeof(LevelUnlocker).GetField("image" + n).GetValue(u);
			AudioSource music = Host.Source("levelselection");
			Assert.False(image.activeSelf || music.isPlaying);
			typeof(LevelUnlocker).GetMethod("Level" + n).Invoke(u, null);
			Assert.True(music.isPlaying);
			Assert.True(image.activeSelf);
			Assert.Equal(n - 1, PlayerPrefs.GetInt("leveldata"));
			Assert.Equal("Scene1", Application.loadedLevelName);
			Assert.Equal(n, ConsoliAds.Instance.requests.Count(p => p == 1));
		}
	}

	[Theory]
	[InlineData(0, -1207f, 90f)]
	[InlineData(4, 63.30672f, -90f)]
	[InlineData(5, -881.3194f, 0f)]
	[InlineData(6, -921.1832f, -180f)]
	[InlineData(7, -1207f, 90f)]
	public void LevelIsSetUpByItsNumber(int data, float x, float yaw)
	{
		levelHandler h = Level(data);
		// Levels 0 and 7 place and turn the hero alike; only level 7 also turns off its gravity
		// and all things and shows the end.
		Assert.Equal(data == 4 || data == 5, h.level4horse.activeSelf && h.level4dino.activeSelf);
		Assert.Equal(data == 4 || data == 5, !h.Dushman_velociraptor.GetComponent<MovementAI>().enabled && !h.Dushman_velociraptor1.GetComponent<MovementAI>().enabled);
		Assert.Equal(data == 6, h.level7box.activeSelf && h.level7dinos.activeSelf);
		Assert.Equal(data == 7, !h.hero.GetComponent<GravityScript>().enabled && !h.allthings[0].activeSelf);
		Assert.Equal(data == 7, h.endlevel.activeSelf);
		Assert.Equal(x, h.hero.transform.position.x, 3);
		Vector3 heading = Quaternion.Euler(0, yaw, 0) * Vector3.forward;
		Assert.True(Vector3.Distance(heading, h.hero.transform.forward) < 1e-4f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LevelIsWonTwoSecondsAfterItsTargetsGoUnlessFailed(bool failed)
	{
		levelHandler h = Level(0);
		h.failed.SetActive(failed);
		h.one.SetActive(false);
		// Once target one is hidden, the unlock of level 2 is stored within 100 steps and the
		// cleared panel shows on the 101st, stopping time, unless the failed panel is up.
		Engine.Step(100);
		Assert.False(h.levelCleared.activeSelf);
		Assert.Equal(!failed, PlayerPrefs.GetString("Level_2_Unlocked") == "true");
		Engine.Step();
		Assert.Equal(!failed, h.levelCleared.activeSelf);
		Assert.Equal(failed, h.attackbutton.activeSelf);
		Assert.Equal(failed ? 1 : 0, Time.timeScale);
		// Shown once: time let run again is not stopped by another wait for the panel.
		Time.timeScale = 1;
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SixthLevelSendsTheHorsesHomeOnceBothRaptorsAreGone()
	{
		levelHandler h = Level(5);
		// leveldata 5 is the sixth level; the horses stay still until the second raptor is gone
		// too.
		h.Dushman_velociraptor.SetActive(false);
		Engine.Step();
		Assert.False(h.horse.GetComponent<goinghome>().enabled);
		h.Dushman_velociraptor1.SetActive(false);
		Engine.Step();
		Assert.True(new[] { h.horse, h.horse1, h.horse2 }.All(o => o.GetComponent<goinghome>().enabled));
	}

	[Fact]
	public void NextLevelReloadsOneLevelOnAndHomeGoesToTheMenuWithAnAd()
	{
		// nextLevel raises both leveldata and howMuch by one, and the reload on the next step sets
		// up level 4; the home button's single ad request of 0 shows that none was made before it.
		PlayerPrefs.SetInt("howMuch", 3);
		Level(3).nextLevel();
		Assert.Equal(4, PlayerPrefs.GetInt("leveldata"));
		Assert.Equal(4, PlayerPrefs.GetInt("howMuch"));
		Engine.Step();
		levelHandler h = GameObject.Find("handler").GetComponent<levelHandler>();
		Assert.True(h.level4horse.activeSelf);
		h.homeclick();
		Assert.Equal(new[] { 0 }, ConsoliAds.Instance.requests);
		Assert.Equal("MainMenu3D", Application.loadedLevelName);
	}
}
