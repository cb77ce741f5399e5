/*
 * Gameplay tests that build each scene from plain named objects, step the engine a frame at a
 * time, and check transforms, animation states, playing clips, prefs and the score. The GameTest
 * helpers make a T-Rex with a 20-unit trigger box and creatures with a unit box, Animation and
 * MovementAI. This file adds a HUD joystick, mouse input given relative to the stick, and the
 * T-Rex health with the dinosaurs it watches. Contacts come from overlapping axis-aligned boxes,
 * so a test fires a trigger or a collision by moving one object into or out of another's box and
 * stepping.
 */
using UnityEngine;
using Xunit;

public class CreatureTests : GameTest
{
	[Fact]
	public void AttackHitsTheDinosaurInRangeAndScoresItsDeath()
	{
		Host.Hud();
		GameObject rex = Rex(), button = Host.Make("attack");
		ControllerAI ai = Host.Add<ControllerAI>(rex, c => c.buton = button);
		// The dinosaur starts at x 100, outside the T-Rex's box, which reaches 10 units each way,
		// so the first step records no contact; at x 5 its half-unit box lies inside, and the next
		// step starts the trigger pair.
		GameObject dino = Creature("carnotaurus", "Dinosaur", new Vector3(100, 0, 0), 50);
		health_enemy health = Enemy(dino, rex);
		Engine.Step();
		dino.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		// Scenery passing through the trigger leaves the dinosaur still targeted.
		GameObject rock = Host.Make("rock");
		// The rock's unit box at the origin overlaps the T-Rex's trigger; deactivating the rock
		// takes its collider out of the live set, so the pair ends and OnTriggerExit reaches both
		// objects.
		Host.Add<Collider>(rock);
		Engine.Step();
		rock.SetActive(false);
		Engine.Step();
		ai.AttackbuttonPressed();
		// A single attack brings this dinosaur's health to 0.7; the triceratops test shows a
		// weaker hit for another species.
		Assert.Equal(0.7f, health.health, 3);
		Assert.False(button.activeSelf);
		// The attack button stays hidden through 74 more steps and comes back on the 75th.
		Engine.Step(74);
		Assert.False(button.activeSelf);
		Engine.Step();
		Assert.True(button.activeSelf);
		// Playing the attack2 state finishes the dinosaur: its MovementAI is marked dead, and the
		// 50 PointsOnDeath passed to Creature are the whole score.
		rex.GetComponent<Animator>().Play("Base Layer.attack2 0");
		Engine.Step();
		Assert.True(dino.GetComponent<MovementAI>().dead);
		Assert.Equal(50, StaticVariables.mScore);
	}

	static Animator Anim(GameObject o) => o.GetComponent<Animator>();
	/// <summary>
	/// The nameHash of layer 0's current state is compared with the hash of the given string, so
	/// the string has to be written exactly as the state was named, prefix and all.
	/// </summary>
	static bool In(GameObject o, string state) => Anim(o).GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash(state);

	// The level's HUD joystick: a GUITexture 64 pixels wide at (96, 160) of the screen, driving the T-Rex.
	static void Joystick<T>(GameObject rex) where T : MonoBehaviour, new()
	{
		Host.Hud();
		GameObject stick = Host.Make("joystick");
		stick.transform.position = new Vector3(0.1f, 0.25f, 0);
		// A zero localScale leaves the size to pixelInset, a 64-pixel square centred on the
		// anchor. Fill creates the joystick's GameObject fields, then reflection sets its public
		// player field to the T-Rex; a T without that field makes SetValue throw.
		stick.transform.localScale = Vector3.zero;
		Host.Add<GUITexture>(stick, g => g.pixelInset = new Rect(-32, -32, 64, 64));
		Host.Add<T>(stick, j => { Fill(j); typeof(T).GetField("player").SetValue(j, rex.transform); });
		Engine.Step();
	}

	static void Mouse(float dx, float dy, bool down)
	{
		// Offsets are taken from the stick's centre, so (0, 0) presses the centre and 48 lies past
		// the 32-pixel half-width; each call is one frame.
		Input.mousePosition = new Vector3(96 + dx, 160 + dy, 0);
		Input.SetMouseButton(0, down);
		Engine.Step();
	}

	[Fact]
	public void MouseJoystickDragRunsAndTurnsTheRexAndLettingGoRoars()
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStickMouse>(rex);
		// After a press on the centre, a 48-pixel drag right, past the stick's edge, runs the
		// T-Rex forward along z and turns it toward +x.
		Mouse(0, 0, true);
		Mouse(48, 0, true);
		Assert.True(In(rex, "runFW") && Host.Playing("runClip"));
		Assert.True(rex.transform.position.z > 0 && rex.transform.forward.x > 0.01f);
		// Releasing the button in the same spot plays the high roar and its clip.
		Mouse(48, 0, false);
		Assert.True(In(rex, "Base Layer.roarHigh") && Host.Playing("TrexRoarHighClip"));
	}

	[Theory]
	[InlineData(19, 0, "walkFW", false)]
	[InlineData(0, -40, "walkBW", true)]
	public void MouseJoystickWalksOnAShortDragAndBacksBelowTheMark(float dx, float dy, string state, bool backwards)
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStickMouse>(rex);
		Mouse(0, 0, true);
		// A 19-pixel drag right stays inside the half-width and only walks; 40 pixels down walks
		// backward to negative z. The drag is held for two frames before the check.
		Mouse(dx, dy, true);
		Mouse(dx, dy, true);
		Assert.True(In(rex, state) && Host.Playing("walkClip"));
		Assert.Equal(backwards, rex.transform.position.z < 0);
	}

	[Fact]
	public void MouseJoystickHoldsStillWhileAttackingAndSoundsFollowTheState()
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStickMouse>(rex);
		// Each state is forced before a full press, drag and release; the T-Rex must neither leave
		// the origin nor leave the state.
		foreach (string state in new[] { "Base Layer.attack2 0", "Base Layer.roarThreat 0" })
		{
			Anim(rex).Play(state);
			Mouse(0, 0, true);
			Mouse(48, 0, true);
			Mouse(48, 0, false);
			Assert.Equal(0, rex.transform.position.magnitude);
			Assert.True(In(rex, state));
		}
		// eatingClip follows the idleEating state and stops one frame after another state plays.
		Anim(rex).Play("Base Layer.idleEating");
		Engine.Step();
		Assert.True(Host.Playing("eatingClip"));
		Anim(rex).Play("walkFW");
		Engine.Step();
		Assert.False(Host.Playing("eatingClip"));
	}

	[Fact]
	public void TouchJoystickDragRunsAndTurnsTheRexAndLiftingRoars()
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStick>(rex);
		foreach (float dx in new[] { 0f, 48f })
		{
			// A touch on the centre and then one 48 pixels to the right act as press and drag; the
			// run is checked along x here, not along z as with the mouse joystick.
			Input.SetTouches(new Touch { position = new Vector2(96 + dx, 160) });
			Engine.Step();
		}
		Assert.True(In(rex, "runFW") && Host.Playing("runClip"));
		Assert.True(rex.transform.position.x > 0 && rex.transform.forward.x > 0.01f);
		// An empty touch list lifts the finger, which plays the roar.
		Input.SetTouches();
		Engine.Step();
		Assert.True(In(rex, "Base Layer.roarHigh"));
	}

	[Fact]
	public void TouchJoystickFollowsItsOwnFingerWhileAnotherTouchesAndLifts()
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStick>(rex);
		// The stick's finger has id 1 while finger 0 rests far to the right; once finger 0 lifts,
		// only the stick finger is left, and the T-Rex must keep running and moving on x.
		Touch other = new Touch { fingerId = 0, position = new Vector2(800, 300) }, stick = new Touch { fingerId = 1, position = new Vector2(96, 160) };
		Input.SetTouches(other, stick);
		Engine.Step();
		stick.position = new Vector2(144, 160);
		Input.SetTouches(other, stick);
		Engine.Step();
		Assert.True(In(rex, "runFW"));
		float x = rex.transform.position.x;
		Input.SetTouches(stick);
		Engine.Step();
		Assert.True(In(rex, "runFW") && rex.transform.position.x > x);
	}

	[Fact]
	public void MouseJoystickOnAPhoneFollowsTheStickFingerNotAnotherOne()
	{
		GameObject rex = Rex();
		Joystick<PlayerJoyStickMouse>(rex);
		Application.platform = RuntimePlatform.Android;
		// The phone's mouse follows the other finger, on the right of the screen.
		Input.mousePosition = new Vector3(800, 300, 0);
		// Finger 0 sits 20 pixels right of the centre, inside the walk range, while the mouse is
		// on finger 1; walking forward after two steps shows the stick took finger 0.
		Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(116, 160) }, new Touch { fingerId = 1, position = new Vector2(800, 300) });
		Engine.Step(2);
		Assert.True(In(rex, "walkFW") && rex.transform.position.magnitude > 0);
	}

	[Fact]
	public void AttackHitsATriceratopsLessAndSparesDeadOrDepartedTargets()
	{
		Host.Hud();
		// The triceratops starts at x 5, inside the T-Rex's trigger from the first step.
		GameObject rex = Rex(), tri = Creature("triceratops", "Dinosaur", new Vector3(5, 0, 0));
		ControllerAI ai = Host.Add<ControllerAI>(rex, c => c.buton = Host.Make("attack"));
		health_enemy h = Enemy(tri, rex);
		Engine.Step();
		ai.AttackbuttonPressed();
		// A default hit takes 0.05; once the howMuch pref is 50 a hit takes 0.3, bringing 0.95
		// down to 0.65.
		Assert.Equal(0.95f, h.health, 4);
		PlayerPrefs.SetInt("howMuch", 50);
		ai.AttackbuttonPressed();
		Assert.Equal(0.65f, h.health, 4);
		// Moving to x 100 and stepping ends the contact, so the next attack misses; back in reach
		// but marked dead, the triceratops is spared as well, and its health stays 0.65.
		tri.transform.position = new Vector3(100, 0, 0);
		Engine.Step();
		ai.AttackbuttonPressed();
		tri.GetComponent<MovementAI>().dead = true;
		tri.transform.position = new Vector3(5, 0, 0);
		Engine.Step();
		ai.AttackbuttonPressed();
		Assert.Equal(0.65f, h.health, 4);
	}

	[Theory]
	[InlineData("stegosaurus", "swing", "run")]
	[InlineData("parasaurolophus", "eat", "run")]
	[InlineData("Horse_Prefab", "horse_rear_up", "horse_galloping")]
	public void EnemyNearTheRexStopsToActItsSpeciesAndPatrolsFarther(string name, string near, string far)
	{
		Host.Hud();
		// At z 60 and at z 80 the creature's box is far outside the T-Rex's trigger, so what
		// switches it between stopping to act and patrolling is its distance alone.
		GameObject c = Creature(name, "Dinosaur", new Vector3(0, 0, 60));
		Enemy(c, Rex());
		Engine.Step();
		Assert.False(c.GetComponent<MovementAI>().enabled);
		Assert.True(c.GetComponent<Animation>().IsPlaying(near));
		c.transform.position = new Vector3(0, 0, 80);
		Engine.Step();
		Assert.True(c.GetComponent<MovementAI>().enabled);
		Assert.True(c.GetComponent<Animation>().IsPlaying(far));
	}

	[Theory]
	[InlineData("Horse_Prefab", "VictimHorse", "horse_death")]
	[InlineData("stegosaurus", "Dinosaur", "die")]
	public void EnemyHitByKeyMDiesAtATenthAndIsGoneASecondLater(string name, string tag, string clip)
	{
		Host.Hud();
		GameObject c = Creature(name, tag, new Vector3(0, 0, 100));
		health_enemy h = Enemy(c, Rex());
		Engine.Step();
		// Each of the three M presses lasts one step, and before each the red bar's x scale equals
		// the health; after the third the death clip plays, and the side camera shows only for the
		// Dinosaur tag.
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(h.health, h.red.transform.localScale.x);
			Input.SetKey(KeyCode.M, true);
			Engine.Step();
			Input.SetKey(KeyCode.M, false);
		}
		Assert.True(c.GetComponent<Animation>().IsPlaying(clip));
		Assert.Equal(tag == "Dinosaur", h.sideCam.activeSelf);
		// The creature is still active after 49 more steps and is gone, with the side camera, on
		// the 50th.
		Engine.Step(49);
		Assert.True(c.activeSelf);
		Engine.Step();
		Assert.False(c.activeSelf || h.sideCam.activeSelf);
	}

	[Fact]
	public void LevelFiveHorseDiesWhenItsTimeRunsOut()
	{
		Host.Hud();
		GameObject horse = Creature("Horse_Prefab", "VictimHorse", new Vector3(0, 0, 100));
		health_enemy h = Enemy(horse, Rex());
		Engine.Step();
		// With leveldata cleared the horse's clock is left as it is; leveldata counts from zero,
		// as the level buttons store n - 1, so 4 is level five, where the call kills the horse.
		h.game_time = 1.01f;
		h.reduce_horse_only();
		Assert.Equal(1.01f, h.game_time);
		PlayerPrefs.SetInt("leveldata", 4);
		h.reduce_horse_only();
		Assert.True(horse.GetComponent<Animation>().IsPlaying("horse_death"));
		Engine.Step(50);
		Assert.False(horse.activeSelf);
	}

	// The T-Rex's health, with the four dinosaurs it watches.
	static health_dino RexHealth(GameObject rex)
	{
		foreach (string name in new[] { "carnotaurus", "velociraptor", "stegosaurus", "parasaurolophus" })
		{
			// Only missing names are made, so a creature the test built under one of these names
			// keeps its part.
			if (GameObject.Find(name) == null)
			{
				Host.Make(name);
			}
		}
		return Host.Add<health_dino>(rex, Fill);
	}

	[Theory]
	[InlineData("carnotaurus", true)]
	[InlineData("parasaurolophus", false)]
	public void BitingDinosaurDrainsTheRexWhileInReachElseHealthComesBack(string name, bool bites)
	{
		GameObject rex = Rex(), dino = Creature(name, "Dinosaur", new Vector3(100, 0, 0));
		health_dino h = RexHealth(rex);
		Engine.Step();
		// Health starts at 3 so both draining and healing show: in 10 steps in reach the biting
		// carnotaurus brings it to 2.9, 0.01 a step, while near the parasaurolophus it heals to
		// 3.1 at the same rate.
		h.health = 3;
		dino.transform.position = new Vector3(5, 0, 0);
		Engine.Step(10);
		Assert.Equal(bites ? 2.9f : 3.1f, h.health, 3);
		Assert.Equal(bites, h.attackStart.activeSelf);
		dino.transform.position = new Vector3(100, 0, 0);
		// Out of reach, 200 steps are more than the 110 needed to climb from 2.9 at 0.01 a step,
		// so health stops at 4 and neither panel shows.
		Engine.Step(200);
		Assert.Equal(4, h.health);
		Assert.False(h.attackStart.activeSelf || h.failedcanvs.activeSelf);
	}

	[Fact]
	public void RexAtATenthOfHealthShowsTheFailedPanel()
	{
		health_dino h = RexHealth(Rex());
		Engine.Step();
		// 0.05 is under a tenth of health: the failed panel shows and the power bar drops to zero
		// width.
		h.health = 0.05f;
		Engine.Step();
		Assert.True(h.failedcanvs.activeSelf);
		Assert.Equal(0, h.power.transform.localScale.x);
	}

	[Fact]
	public void ChaserTouchAloneDrainsTheRexAndShowsTheAttackUntilItStops()
	{
		health_dino h = RexHealth(Rex());
		Engine.Step();
		h.health = 3;
		// check_true with a chaser's name drains 0.005 a step, 3 to 2.95 over 10 steps; after
		// check_false the attack sign hides and the next step already adds health back.
		h.check_true("velociraptor");
		Engine.Step(10);
		Assert.Equal(2.95f, h.health, 3);
		Assert.True(h.attackStart.activeSelf);
		h.check_false();
		Engine.Step();
		Assert.False(h.attackStart.activeSelf);
		Assert.True(h.health > 2.95f);
	}

	[Fact]
	public void PatrolWalksRoundItsRowAndWraps()
	{
		Vector3[] row = { new Vector3(289.939f, -94.85542f, 1748.9f), new Vector3(-1587.784f, -94.85542f, 1449.037f), new Vector3(-1587.784f, -94.85542f, 228.8441f), new Vector3(-899.2123f, -94.85542f, 1033.868f) };
		GameObject c = Creature("c", "Dinosaur", row[1]);
		MovementAI m = c.GetComponent<MovementAI>();
		m.speed = 50;
		foreach (int next in new[] { 2, 3, 0 })
		{
			Engine.Step(2);
			// The expected distance is the leg's length less one unit, with row 3 as the previous
			// point when next is 0; the creature is then placed on the point so each leg starts
			// fresh.
			Assert.Equal(Vector3.Distance(row[next - 1 < 0 ? 3 : next - 1], row[next]) - 1, Vector3.Distance(c.transform.position, row[next]), 2);
			c.transform.position = row[next];
		}
		// Reposition sends a dead creature back to row 1 alive, and one step moves it a unit along
		// the first leg again.
		m.dead = true;
		m.Reposition();
		Assert.Equal(row[1], c.transform.position);
		Assert.False(m.dead);
		Engine.Step();
		Assert.Equal(Vector3.Distance(row[1], row[2]) - 1, Vector3.Distance(c.transform.position, row[2]), 2);
	}

	[Fact]
	public void ChaserPatrolsOutOfRangeThenChasesAndBites()
	{
		GameObject rex = Rex(), c = Creature("velociraptor", "Dinosaur", new Vector3(200, 0, 0));
		RexHealth(rex);
		Host.Add<lookatdino>(c, l => { l.dino = rex.transform; l.player = rex; });
		// At x 200 the chaser patrols and runs without closing in, at 100 it stops patrolling and
		// walks 0.3 toward the T-Rex, and at 40 it bites in place; at every range its y is pinned
		// to the same height.
		foreach ((float x, string clip, bool patrols, float moved) in new[] { (200f, "run", true, 0f), (100f, "walk", false, 0.3f), (40f, "bite", false, 0f) })
		{
			c.transform.position = new Vector3(x, 0, 0);
			Engine.Step();
			Assert.True(c.GetComponent<Animation>().IsPlaying(clip));
			Assert.Equal(patrols, c.GetComponent<MovementAI>().enabled);
			Assert.Equal(x - moved, c.transform.position.x, 3);
			Assert.Equal(-85.48093f, c.transform.position.y);
		}
	}

	[Fact]
	public void ChaserTouchingTheRexDrainsItOnTopOfItsBiteUntilItLeaves()
	{
		GameObject rex = Rex(), c = Creature("carnotaurus", "Dinosaur", new Vector3(100, 0, 0));
		health_dino h = RexHealth(rex);
		Host.Add<lookatdino>(c, l => { l.dino = rex.transform; l.player = rex; });
		Engine.Step();
		h.health = 3;
		c.transform.position = new Vector3(5, 0, 0);
		// Bite and touch together take 0.02 a step, 3 to 2.8 over 10 steps, twice the bite alone
		// in the biting test.
		Engine.Step(10);
		Assert.True(h.touched);
		Assert.Equal(2.8f, h.health, 3);
		c.transform.position = new Vector3(100, 0, 0);
		Engine.Step();
		Assert.False(h.touched);
	}

	[Fact]
	public void LevelEightDinosaurFacesAndBitesAndDeadDinosaursWalkToTheirTargets()
	{
		// The dinosaur at z 40 stops patrolling, bites and turns to face -z, toward the hero at
		// the origin; one step moves the dead carnotaurus 1 unit toward red at x 100 and the dead
		// velociraptor 0.7 toward small at z -100.
		GameObject hero = Host.Make("hero"), d = Creature("d", "Dinosaur", new Vector3(0, 0, 40));
		Host.Add<onlyfor7>(d, o => { o.player = hero; o.hero = hero.transform; });
		GameObject red = Host.Make("red"), small = Host.Make("small");
		red.transform.position = new Vector3(100, 0, 0);
		small.transform.position = new Vector3(0, 0, -100);
		foreach (string name in new[] { "deadcarnotaurus", "deadvelociraptor" })
		{
			Host.Add<movedead>(Host.Make(name), m => { m.red = red.transform; m.small = small.transform; });
		}
		Engine.Step();
		Assert.False(d.GetComponent<MovementAI>().enabled);
		Assert.True(d.GetComponent<Animation>().IsPlaying("bite"));
		Assert.Equal(-1, d.transform.forward.z, 4);
		Assert.Equal(1, GameObject.Find("deadcarnotaurus").transform.position.x, 4);
		Assert.Equal(-0.7f, GameObject.Find("deadvelociraptor").transform.position.z, 4);
	}

	[Fact]
	public void HorseGallopsHomeAndReachingItCompletesTheLevel()
	{
		GameObject home = Host.Make("home", null, "home"), complete = Host.Make("complete"), horse = Creature("horse", "VictimHorse", Vector3.zero);
		home.transform.position = new Vector3(0, 0, 6);
		// Two unit boxes overlap only when their centres are less than 1 apart; at 0.6 a step the
		// horse is at z 3 after 5 steps and passes z 5 within the next 5, and the win unlocks
		// level 7 and stops time.
		Host.Add<Collider>(home, t => t.isTrigger = true);
		complete.SetActive(false);
		Host.Add<goinghome>(horse, g => { g.endpoint = home.transform; g.complete = complete; });
		Engine.Step(5);
		Assert.Equal(3, horse.transform.position.z, 3);
		Assert.True(horse.GetComponent<Animation>().IsPlaying("horse_galloping"));
		Assert.False(complete.activeSelf);
		Engine.Step(5);
		Assert.True(complete.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("Level_7_Unlocked"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RexReachingTheEndCompletesTheLevel()
	{
		GameObject end = Host.Make("end"), rex = Rex(new Vector3(0, 0, 100));
		// The T-Rex's trigger at z 100 reaches down only to z 90, so the first step leaves the end
		// untouched; at the origin the two overlap.
		Host.Add<Collider>(end, c => c.isTrigger = true);
		justCollidingCheck check = Host.Add<justCollidingCheck>(end, Fill);
		// Fill makes complete active, so it is hidden before checking that the trigger shows it.
		check.complete.SetActive(false);
		Engine.Step();
		Assert.False(check.complete.activeSelf);
		rex.transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(check.complete.activeSelf);
		Assert.False(check.next.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HouseSoundsOnEveryHitAndTheRexScoresAndBurnsItOnce()
	{
		Host.Hud();
		GameObject rex = Rex(new Vector3(100, 0, 0)), house = Host.Make("house"), rock = Host.Make("rock"), fire = Host.Make("fire");
		rock.transform.position = new Vector3(0, 50, 0);
		Host.Add<Collider>(rock);
		Host.Add<Collider>(house);
		Host.Add<HouseFire>(house, h => h.HouseFirePrefab = fire.transform);
		Engine.Step();
		// The rock falling from y 50 onto the house is a collision between two non-trigger boxes:
		// the hit sound plays but no fire appears, and the sound is then stopped so a later play
		// can be seen.
		rock.transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(Host.Playing("B_HouseHitClip"));
		Assert.Null(GameObject.Find("fire(Clone)"));
		Host.Source("B_HouseHitClip").Stop();
		// Going out to x 100 between two visits ends the overlap, so the T-Rex's trigger enters
		// the house twice; the score reads 20 after both.
		foreach (float x in new[] { 0f, 100f, 0f })
		{
			rex.transform.position = new Vector3(x, 0, 0);
			Engine.Step();
		}
		Assert.True(Host.Playing("B_HouseHitClip"));
		Assert.Equal(20, StaticVariables.mScore);
		// The fire copy tracks the house: moving the house to z 30 and stepping brings the fire to
		// z 30.
		house.transform.position = new Vector3(0, 0, 30);
		Engine.Step();
		Assert.Equal(30, GameObject.Find("fire(Clone)").transform.position.z);
	}

	[Fact]
	public void GravityStandsOnTerrainInRangeElseFalls()
	{
		GameObject ground = Host.Make("ground", null, "Terrain"), rock = Host.Make("rock"), body = Host.Make("body");
		// Only the ground is on layer 8 and tagged Terrain; the body settles on its top at y 0.5,
		// while over the rock at x 5 it falls 0.3 in one step.
		ground.layer = 8;
		Host.Add<Collider>(ground);
		rock.transform.position = new Vector3(5, 0, 0);
		Host.Add<Collider>(rock);
		body.transform.position = new Vector3(0, 0.2f, 0);
		Host.Add<GravityScript>(body);
		Engine.Step();
		Assert.Equal(0.5f, body.transform.position.y, 4);
		body.transform.position = new Vector3(5, 0.2f, 0);
		Engine.Step();
		Assert.Equal(-0.1f, body.transform.position.y, 4);
	}

	[Fact]
	public void TimeBarFollowsTheTimeWhileTheTimerRuns()
	{
		GameObject bar = Host.Make("bar"), green = Host.Make("green", bar);
		Host.Add<TimeBarScript>(bar);
		Engine.Step();
		StaticVariables.time = 120;
		// At time 120 the green bar's x scale and the bar's x position are set; with RunTimer off
		// a new time leaves the scale unchanged.
		Engine.Step();
		Assert.Equal(0.5029872f, green.transform.localScale.x, 4);
		Assert.Equal(-0.565f, bar.transform.position.x, 4);
		StaticVariables.RunTimer = false;
		StaticVariables.time = 60;
		Engine.Step();
		Assert.Equal(0.5029872f, green.transform.localScale.x, 4);
	}

	[Fact]
	public void SunOrbitsAndFacesThePlayer()
	{
		GameObject player = Host.Make("player"), sun = Host.Make("sun");
		sun.transform.position = new Vector3(10, 0, 0);
		Host.Add<sunmoon>(sun, s => s.player = player.transform);
		// After 50 steps the sun has turned 15 degrees about y at radius 10, since 10 cos 15° is
		// 9.659 and 10 sin 15° is 2.588, and it faces the player at the origin.
		Engine.Step(50);
		Assert.Equal(9.659f, sun.transform.position.x, 3);
		Assert.Equal(-2.588f, sun.transform.position.z, 3);
		Assert.Equal(-1, Vector3.Dot(sun.transform.forward, sun.transform.position.normalized), 4);
	}
}
