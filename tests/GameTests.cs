/*
 * Drives the game's player data, level flow, crane, items, effects and menus through the
 * UnityEngine classes the tests build on, one xUnit fact per feature. Each fact calls
 * CTestLevel.Clean before building its scene, which resets the engine, the prefab dictionary and
 * the save folder, so no fact relies on another's objects or files. Most facts then open a level
 * with CTestLevel.OpenGame, which taps the tutorial pages away before returning. Time passes only
 * in frames of 1/30 s, through Engine.Frame directly or CTestLevel.Run, Press, Release and Tap.
 * The ints these return are a scene to load, negative while none is asked for. Private game fields
 * are read through CTestLevel.Get and set by reflection in CTestLevel.Hang.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Find gives null when no active object has that name, so a missing readout ends the fact with
	/// a NullReferenceException rather than a failed assert.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).guiText.text; }

	/// <summary>
	/// Read afresh from the scene's Player object on every use, so it always follows the level
	/// currently set in the player data.
	/// </summary>
	static int Score { get { return CTestLevel.Player.currentLevel.iLevelScore; } }

	[Fact]
	public void Job11_PlayerDataSavesLoadsAndStopsAtTheTenthLevel()
	{
		CTestLevel.Clean();
		// Two profiles are created in turn, and the second stays current, which the reload below
		// checks by its name Bob.
		CPlayerData p = new GameObject("P").AddComponent<CPlayerData>();
		p.sProfileName = "Ann";
		p.NewProfile();
		p.sProfileName = "Bob";
		p.NewProfile();
		p.bSoundOff = true;
		p.currentProfile.iTotalStar = 5;
		p.currentProfile.Chapters[0].Levels[2].iBestScore = 900;
		p.currentProfile.Chapters[0].Levels[2].iStar = 2;
		p.Save();

		CPlayerData q = new GameObject("Q").AddComponent<CPlayerData>();
		// A second, separate CPlayerData reads back what p saved, so every assert below sees only
		// what went through the save file in the folder Clean set up.
		q.Load();
		Assert.Equal(2, q.Profiles.Count);
		Assert.Equal("Bob", q.currentProfile.name);
		Assert.True(q.bSoundOff);
		Assert.False(q.bMusicOff);
		Assert.Equal(10, q.currentProfile.Chapters[0].Levels.Count);
		Assert.Equal(900, q.currentProfile.Chapters[0].Levels[2].iBestScore);
		Assert.Equal(2, q.currentProfile.Chapters[0].Levels[2].iStar);
		// The 5 set before saving does not come back: after Load the total reads 0, while the
		// level's own iStar of 2 and best score of 900 do.
		Assert.Equal(0, q.currentProfile.iTotalStar);

		q.SetChapter(0);
		q.iCurrentLevel = 8;
		// Starting from index 8, the first NextLevel moves to 9, the last of the chapter's ten
		// levels; the second leaves it at 9 instead of going past the end.
		q.NextLevel();
		q.NextLevel();
		Assert.Equal(9, q.iCurrentLevel);
		Assert.Same(q.currentChapter.Levels[9], q.currentLevel);
	}

	[Fact]
	public void Job12_LevelStartsFromItsConfigWithTutorialPages()
	{
		CTestLevel.Clean();
		string[] pages = { "tutorial_begin", "tutorial1_1", "tutorial1_2", "tutorial1_3" };
		// Level 1 shows these four pages in this order; each goes into Resources as its own
		// texture, so Assert.Same can tell which page is up.
		foreach (string page in pages) Resources.Put("Tutorials/" + page, new Texture());
		CBlankLevel.MakePlayer(1);
		CGame game = CBlankLevel.Open();
		Engine.Frame(CTestLevel.FRAME);
		// Readouts after the first frame: score 0k of 8k, time 100 of 100, cars 0 of 4.
		Assert.Equal("0k/8k", Text("guiScore"));
		Assert.Equal("100/100", Text("guiTimeLeft"));
		Assert.Equal("0/4", Text("guiCarLeft"));
		Assert.Same(Resources.Load("Levels/1lvl"), GameObject.Find("LevelCounter").renderer.material.GetTexture("_MainTex"));

		GUITexture tutorial = GameObject.Find("guiTutorials").GetComponent<GUITexture>();
		Assert.Same(Resources.Load("Tutorials/tutorial_begin"), tutorial.texture);
		// Each release turns one page: this first one replaces the opening page with tutorial1_1.
		CTestLevel.Release(0, 0);
		Assert.Same(Resources.Load("Tutorials/tutorial1_1"), tutorial.texture);
		// While a page is up, a full second of frames adds nothing to fTime.
		CTestLevel.Run(1);
		Assert.Equal(0f, game.fTime);
		// Three more releases step through tutorial1_2 and tutorial1_3 and then close the pages.
		for (int i = 0; i < 3; i++) CTestLevel.Release(0, 0);
		Assert.Null(GameObject.Find("guiTutorials"));
		CTestLevel.Run(0.5f);
		Assert.True(game.fTime > 0.4f);
		// About half a second of play is enough to take the readout from 100 to 99.
		Assert.Equal("99/100", Text("guiTimeLeft"));
	}

	[Fact]
	public void Job13_CraneMovesWrapsAndHangsScheduledThenRandomItems()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(1);
		Transform magnet = GameObject.Find("Magnet").transform;
		// The magnet starts at x 320 with a taxi, the level's first item, hanging from it.
		Assert.Equal(320f, magnet.position.x, 1);
		Assert.Equal("prefCarTaxi", ((CConveyorItem)CTestLevel.Get(game, "craneConvItem")).config.pref);
		CTestLevel.Run(1);
		// One second later it is 160 further left, so it moves 160 per second.
		Assert.Equal(320f - 160f, magnet.position.x, 0);
		CTestLevel.Run(2.6f);
		// At that speed 3.6 s would take it to 320 - 576 = -256; being past 200 shows it has
		// wrapped to the right side, and the schedule index has moved past its first entry.
		Assert.True(magnet.position.x > 200);
		Assert.Equal(1, CTestLevel.Get(game, "iNextSpecialItem"));
		// The hammer is scheduled at 15 s: the first wrap after it hangs the hammer.
		CTestLevel.Run(14.0f);
		// About 17.6 s in, past the 15 s mark, the hammer hangs and the schedule index is 2.
		Assert.Equal("prefHammer", ((CConveyorItem)CTestLevel.Get(game, "craneConvItem")).config.pref);
		Assert.Equal(2, CTestLevel.Get(game, "iNextSpecialItem"));

		// A boss (the police car opening level 2) is held at x = 0.
		CTestLevel.Clean();
		// The police prefab must be in Resources before level 2 opens, since a crane item is
		// already hanging right after OpenGame.
		CarTests.PolicePrefab();
		game = CTestLevel.OpenGame(2);
		Assert.NotNull(CTestLevel.Get(game, "craneItem"));
		CTestLevel.Run(3);
		// Three seconds at 160 per second would carry a moving magnet 480 away; it stays at
		// exactly 0 while the boss hangs.
		Assert.Equal(0f, GameObject.Find("Magnet").transform.position.x);
	}

	[Fact]
	public void Job14_GrabDragAndDrop()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(5);
		GameObject item = CTestLevel.Hang(game, "car_part_motorengine");
		// A hung item is held by a HingeJoint; pressing at the crane point (320, 300) takes the
		// joint off and makes the body kinematic while it is dragged.
		Assert.NotNull(item.GetComponent<HingeJoint>());
		CTestLevel.Press(320, 300);
		Assert.Null(item.GetComponent<HingeJoint>());
		Assert.True(item.rigidbody.isKinematic);

		Input.mousePosition = new Vector3(420, 300, 0);
		Engine.Frame(CTestLevel.FRAME);
		// A pointer 100 to the right of the grab point puts the item at x 44, and one far off at
		// 2000 stops it at 140, so the dragged x is held within a limit.
		Assert.Equal(44f, item.transform.position.x, 2);
		Input.mousePosition = new Vector3(2000, 300, 0);
		Engine.Frame(CTestLevel.FRAME);
		Assert.Equal(140f, item.transform.position.x, 2);

		// Releasing 80 higher on the screen than the grab point is a full-power drop: the item
		// becomes flyItem and is pushed down by its config's force; the second drop below,
		// released only 40 higher, gets neither.
		CTestLevel.Release(2000, 380);
		CItem dropped = item.GetComponent<CItem>();
		Assert.Same(dropped, game.flyItem);
		Assert.True(dropped.bPowerDamage);
		Assert.False(item.rigidbody.isKinematic);
		Assert.Equal(-dropped.config.force, item.rigidbody.force.y);
		Assert.Equal(1, game.iDrop);

		GameObject second = CTestLevel.Hang(game, "car_part_axis");
		CTestLevel.Press(320, 300);
		CTestLevel.Release(320, 340);
		Assert.False(second.GetComponent<CItem>().bPowerDamage);
		Assert.Equal(0f, second.rigidbody.force.y);
		Assert.Equal(2, game.iDrop);
		// Each drop raises both game.iDrop and the profile's lifetime item count.
		Assert.Equal(2UL, CTestLevel.Player.currentProfile.ulTotalItems);
	}

	[Fact]
	public void Job15_DamageByMaterialBreaksIntoDebrisAndScore()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(5);
		GameObject radiator = CTestLevel.Spawn(game, "car_part_radiator", new Vector3(100, 0, 0));
		// Stone on metal doubles the engine's damage_max 4: 8 against hp 4.
		CItemBase engine = CTestLevel.Smash(game, "car_part_motorengine", radiator, true);
		Assert.True(radiator.active);
		CTestLevel.Run(0.1f);
		Assert.False(radiator.active);
		// A broken radiator scores 485; the same figure comes back wherever a radiator is
		// destroyed further down this file.
		Assert.Equal(485, Score);
		// The debris is copied from the prefab under that path, and a copy's name gets "(Clone)"
		// added.
		Assert.NotNull(GameObject.Find("car_parts/Prefs/prefRadiatorDerbis(Clone)"));
		// The attacking engine takes damage too: its hp falls from 14 to 11.
		Assert.Equal(14f - 3f, (float)CTestLevel.Get(engine, "fHp"));

		// Without full power the plain damage is dealt: 2 x 1.5 (stone on the jack's metal).
		GameObject jack = CTestLevel.Spawn(game, "car_part_domkrat", new Vector3(-100, 0, 0));
		CTestLevel.Smash(game, "car_part_motorengine", jack, false);
		// The jack starts at 10 hp, so the 3 damage leaves 7, and the full-power wood hit below
		// leaves that 7 unchanged.
		Assert.Equal(10f - 3f, (float)CTestLevel.Get(jack.GetComponent<CItem>(), "fHp"));
		// Wood does nothing to metal.
		CTestLevel.Smash(game, "car_part_oilfilters", jack, true);
		Assert.Equal(7f, (float)CTestLevel.Get(jack.GetComponent<CItem>(), "fHp"));

		// While hanging: the back planes and a first contact are forgiven, a second one is not.
		GameObject hanging = CTestLevel.Hang(game, "car_part_axis");
		hanging.SendMessage("OnCollisionEnter", CTestLevel.Hit(hanging, CBlankLevel.Blank("Plane_back", null)));
		hanging.SendMessage("OnCollisionEnter", CTestLevel.Hit(hanging, jack));
		// Two hits on the same jack leave the level running; only the hit on a different object
		// below ends it, so a repeated contact with one object counts once.
		hanging.SendMessage("OnCollisionEnter", CTestLevel.Hit(hanging, jack));
		Assert.False((bool)CTestLevel.Get(game, "bLevelEnd"));
		hanging.SendMessage("OnCollisionEnter", CTestLevel.Hit(hanging, CBlankLevel.Blank("other", null)));
		Assert.True((bool)CTestLevel.Get(game, "bLevelEnd"));
	}

	[Fact]
	public void Job16_ItemKindsBombLighterFireDeformUntouched()
	{
		CTestLevel.Clean();
		GameObject fiery = new GameObject("prefTestFieryDerbis");
		CBlankLevel.Blank("burning", fiery).AddComponent<CItemFiery>();
		CBlankLevel.Blank("plain", fiery);
		Resources.Put("prefTestFieryDerbis", fiery);
		CGame game = CTestLevel.OpenGame(5);

		// Bomb: a can always explodes, releasing and scoring what lies within its radius 60.
		GameObject can = CTestLevel.Spawn(game, "car_part_can", new Vector3(0, 0, 0));
		GameObject near = CTestLevel.Spawn(game, "car_part_radiator", new Vector3(50, 0, 0));
		GameObject far = CTestLevel.Spawn(game, "car_part_axis", new Vector3(70, 0, 0));
		// The can is hit by the far axis and still explodes: the radiator at distance 50 lies
		// within 60 and is released and scored 485, while the axis at 70 lies outside and stays.
		can.SendMessage("OnCollisionEnter", CTestLevel.Hit(can, far));
		Assert.False(can.active);
		Assert.False(near.active);
		Assert.True(far.active);
		Assert.Equal(485, Score);

		// Lighter sets what it touches on fire; a burning item is released after 3 s.
		GameObject burnable = new GameObject("burnable");
		CBlankLevel.Blank("Fire", burnable);
		Resources.Put("test/burnable", burnable);
		// The prefab goes into both Resources and PrefabList.prefabDictionary, under the path the
		// config below is given.
		PrefabList.prefabDictionary["test/burnable"] = burnable;
		CItemConfig radiator = new CItemConfig();
		radiator.Init("car_part_radiator");
		radiator.pref = "test/burnable";
		GameObject target = game.RespItem(radiator, new Vector3(300, 0, 0), true);
		GameObject flame = CTestLevel.Child(target, "Fire");
		Assert.False(flame.active);
		GameObject lighter = CTestLevel.Spawn(game, "freezeCan", new Vector3(300, 50, 0));
		lighter.SendMessage("OnCollisionEnter", CTestLevel.Hit(lighter, target));
		Assert.True(flame.active);
		// 2.8 s is short of the 3 s burn, so the target is still there; after the further 0.5 s
		// run below, 3.3 s in all, it is gone.
		CTestLevel.Run(2.8f);
		Assert.True(target.active);

		// Fire: an item breaks into debris whose burning piece comes before a plain one; its score
		// counts, the plain piece becomes an item, and the burning one, renamed "fiery" and let
		// loose as its own item, burns out on its own after 3 s.
		CItemConfig burner = new CItemConfig();
		burner.Init("car_part_radiator");
		burner.debrisItem = "test_fiery_derbis";
		int iScore = Score;
		// Only the debris choice differs from a plain radiator config, so the 485 counted below is
		// the radiator's own score.
		CTestLevel.Smash(game, "car_part_motorengine", game.RespItem(burner, new Vector3(-300, 0, 0), false), true);
		CTestLevel.Run(0.5f);
		Assert.Equal(iScore + 485, Score);
		Assert.NotNull(GameObject.Find("plain").GetComponent<CItem>());
		Assert.Null(GameObject.Find("plain").transform.parent);
		GameObject part = GameObject.Find("fiery");
		Assert.False(target.active);
		Assert.True(part.active);
		// The fiery piece was let loose about 0.5 s ago, so three more seconds take it past its 3
		// s burn.
		CTestLevel.Run(3);
		Assert.False(part.active);

		// Deform: one child model shows, chosen by the hp left (wood on metal: 1 of 4).
		GameObject model = new GameObject("deformer");
		for (int i = 0; i < 4; i++) CBlankLevel.Blank("stage" + i, model);
		Resources.Put("test/deform", model);
		PrefabList.prefabDictionary["test/deform"] = model;
		CItemConfig c = new CItemConfig();
		c.Init("car_part_radiator");
		c.type = "deform";
		c.pref = "test/deform";
		// A radiator config switched to the deform type and to a prefab with four stage children;
		// only stage0 shows at first.
		GameObject deform = game.RespItem(c, new Vector3(-100, 0, 0), false);
		Assert.True(CTestLevel.Child(deform, "stage0").active);
		// A single full-power hit moves the shown model on by one stage, from stage0 to stage1.
		CTestLevel.Smash(game, "car_part_oilfilters", deform, true);
		Assert.False(CTestLevel.Child(deform, "stage0").active);
		Assert.True(CTestLevel.Child(deform, "stage1").active);

		// Untouched: grabbing it loses the level.
		CTestLevel.Hang(game, "spec_item");
		CTestLevel.Press(320, 300);
		// Pressing at the crane point grabs spec_item, and that alone ends the level.
		Assert.True((bool)CTestLevel.Get(game, "bLevelEnd"));
	}

	[Fact]
	public void Job18_ScorePopupsSmokeAndTheFan()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(5);
		game.AddScore(500, new Vector3(10, 10, 0));
		// A score popup is named after its amount, which lets the fact find it and then see it
		// gone within 2 s.
		GameObject popup = GameObject.Find("Score:500");
		Assert.Equal("$500", popup.GetComponent<TextMesh>().text);
		CTestLevel.Run(2);
		Assert.Null(GameObject.Find("Score:500"));

		// Black clouds rise; one reaching the top lowers the smoke planes.
		((CLevelConfig)CTestLevel.Get(game, "LevelConfig")).fChanceBlackCloud = 1;
		game.PushSmoke(new Vector3(0, 560, 0), 2);
		float fPlane = GameObject.Find("smoke").transform.position.y;
		CTestLevel.Run(2);
		Assert.True(GameObject.Find("smoke").transform.position.y < fPlane - 0.01f);

		// A cloud dragged up and left of the fan is scored (black: 5000).
		game.PushSmoke(new Vector3(0, 100, 0), 2);
		CTestLevel.Press(0, 100);
		for (int i = 1; i <= 10; i++)
		{
			// Each of the ten frames moves the pointer 40 left and 40 up, ending at (-400, 500)
			// from the press at (0, 100).
			Input.mousePosition = new Vector3(-40 * i, 100 + 40 * i, 0);
			Engine.Frame(CTestLevel.FRAME);
		}
		// 500 from the popup above plus 5000 for the black cloud.
		Assert.Equal(500 + 5000, Score);
		Assert.Equal(1, game.iTakeCloudBlack);

		// The fan button costs 33 of the charge, clears the smoke and waits out its airflow.
		GameObject[] counters = (GameObject[])CTestLevel.Get(game, "goVentilIndicator");
		// There are three charge indicators; with a full charge the top one, index 2, shows, and
		// each use turns off the highest one still lit.
		Assert.True(counters[2].active);
		game.PushSmoke(new Vector3(0, 0, 0), 2);
		CTestLevel.Tap(200, 100);
		Assert.Null(GameObject.Find("Smoke"));
		Assert.True(GameObject.Find("AirFlow").GetComponent<Animation>().isPlaying);
		Assert.True(counters[1].active && !counters[2].active);
		// A second tap while the airflow still plays spends nothing, so indicator 1 stays lit.
		CTestLevel.Tap(200, 100);
		Assert.True(counters[1].active);
		// 8.2 s lets the airflow animation finish, after which the next tap spends charge again.
		CTestLevel.Run(8.2f);
		Assert.False(GameObject.Find("AirFlow").GetComponent<Animation>().isPlaying);
		CTestLevel.Tap(200, 100);
		Assert.True(counters[0].active && !counters[1].active);
		CTestLevel.Run(8.2f);
		CTestLevel.Tap(200, 100);
		Assert.False(counters[0].active || counters[1].active || counters[2].active);
		CTestLevel.Run(8.2f);
		// With all three indicators off, the tap after the airflow has stopped starts nothing.
		CTestLevel.Tap(200, 100);
		Assert.False(GameObject.Find("AirFlow").GetComponent<Animation>().isPlaying);
	}

	static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>Past the end card (a tap after 1 s) and the result screen's settling second.</summary>
	static void ToResult()
	{
		CTestLevel.Run(1.1f);
		CTestLevel.Tap(0, 0);
		CTestLevel.Run(1.1f);
	}

	[Fact]
	public void Job19_LevelEndCardThenStarsBestScoreAndResultButtons()
	{
		CTestLevel.Clean();
		foreach (string card in new string[] { "win_car", "win_cash", "fail" }) Resources.Put("LevelComplete/" + card, new Texture());
		CGame game = CTestLevel.OpenGame(1);
		game.iLeftCar = 1;
		// With one car left, killing it wins the level and puts up the win_car card.
		game.OnKillCar();
		Assert.Same(Resources.Load("LevelComplete/win_car"), GameObject.Find("guiLevelEnd").GetComponent<GUITexture>().texture);
		CTestLevel.Tap(0, 0);
		// A tap before the end card's first second is up leaves the card on screen.
		Assert.True(Shown("guiLevelEnd"));
		ToResult();
		CPlayerData p = CTestLevel.Player;
		// Level 1 finished with its 4 cars and 0k of its 8k score earns 2 stars, and the third
		// shows in its off form.
		Assert.Equal(2, p.currentLevel.iStar);
		Assert.True(Shown("Star01") && Shown("Star02") && Shown("Star03off"));
		Assert.False(Shown("Star03") || Shown("Star01off"));
		Assert.Equal("4/4", GameObject.Find("txtLevelCars").GetComponent<TextMesh>().text);
		Assert.Equal("0k/8k", GameObject.Find("txtLevelScore").GetComponent<TextMesh>().text);
		Assert.True(Shown("Level 1 Complete"));
		Assert.False(Shown("Level 1 Failed"));
		CPlayerData saved = new GameObject("Saved").AddComponent<CPlayerData>();
		saved.Load();
		// The stars are already saved when the result shows: a fresh CPlayerData loading the file
		// finds them in profile 0, chapter 0, level 0.
		Assert.Equal(2, saved.Profiles[0].Chapters[0].Levels[0].iStar);
		// The button at (100, 500) is Next Level: it asks for scene 1 and moves iCurrentLevel from
		// 0 to 1.
		Assert.Equal(1, CTestLevel.Tap(100, 500));
		Assert.Equal(1, p.iCurrentLevel);

		// A loss: the fail card, no star, no next level; Retry and Main Menu still work.
		CTestLevel.Clean();
		game = CTestLevel.OpenGame(1);
		game.LevelLost();
		Assert.Same(Resources.Load("LevelComplete/fail"), GameObject.Find("guiLevelEnd").GetComponent<GUITexture>().texture);
		ToResult();
		Assert.Equal(0, CTestLevel.Player.currentLevel.iLevelStar);
		Assert.True(Shown("Level 1 Failed"));
		// After a loss, Next Level asks for nothing (-1), while Retry at (200, 500) asks for scene
		// 1 again.
		Assert.Equal(-1, CTestLevel.Tap(100, 500));
		Assert.Equal(1, CTestLevel.Tap(200, 500));

		CTestLevel.Clean();
		game = CTestLevel.OpenGame(1);
		game.LevelLost();
		ToResult();
		// Main Menu at (300, 500) asks for scene 0 and sets level_select as the menu to open.
		Assert.Equal(0, CTestLevel.Tap(300, 500));
		Assert.Equal("level_select", CTestLevel.Player.toMenu);

		// After the tenth level, Next Level loads scene 2.
		CTestLevel.Clean();
		game = CTestLevel.OpenGame(10);
		game.iLeftCar = 1;
		game.OnKillCar();
		ToResult();
		Assert.Equal(2, CTestLevel.Tap(100, 500));
	}

	[Fact]
	public void Job20_PauseAndItsMenu()
	{
		// Each pause-menu button, its screen y and the scene it should ask for: -1 for none, 0 for
		// the menu, 1 to reload the level.
		string[] buttons = { "continue", "level select", "main menu", "restart level" };
		float[] ys = { 600, 505, 409, 313 };
		int[] levels = { -1, 0, 0, 1 };
		for (int i = 0; i < buttons.Length; i++)
		{
			CTestLevel.Clean();
			Resources.Put("MainScene/Pause/level 5", new Texture());
			CGame game = CTestLevel.OpenGame(5);
			// Tapping (600, 890) hits the pause button.
			CTestLevel.Tap(600, 890);
			Assert.True(game.bPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Shown("btnContinue"));
			Assert.False(Shown("guiScore"));
			Assert.Same(Resources.Load("MainScene/Pause/level 5"), GameObject.Find("guiPauseLevel").GetComponent<GUITexture>().texture);
			float fTime = game.fTime;
			// With timeScale at 0, a second of frames leaves fTime unchanged.
			CTestLevel.Run(1);
			Assert.Equal(fTime, game.fTime);

			CTestLevel.Press(320, ys[i]);
			Assert.Equal(levels[i], CTestLevel.Release(320, ys[i]));
			Assert.Equal(1f, Time.timeScale);
			if (i == 0)
			{
				Assert.False(game.bPause);
				Assert.True(Shown("guiScore"));
			}
			if (i == 1) Assert.Equal("level_select", CTestLevel.Player.toMenu);
			// Main Menu leaves toMenu empty, unlike Level Select.
			if (i == 2) Assert.Equal("", CTestLevel.Player.toMenu);
		}

		// The app going to the background pauses the game.
		CTestLevel.Clean();
		CGame paused = CTestLevel.OpenGame(5);
		// OnApplicationPause(true) pauses the game with no tap at all.
		paused.gameObject.SendMessage("OnApplicationPause", true);
		Assert.True(paused.bPause);

		// On a landscape screen the pause button is scaled by the shorter side, as in portrait.
		CTestLevel.Clean();
		Screen.width = 960;
		Screen.height = 640;
		CTestLevel.OpenGame(5);
		// On 960x640 the shorter side is 640, and the button comes out 48 wide, 7.5 percent of it.
		Assert.Equal(48f, GameObject.Find("btnPause").GetComponent<GUITexture>().pixelInset.width, 2);
	}

	[Fact]
	public void Job21_PressCameraMusicSoundsAndEffects()
	{
		CTestLevel.Clean();
		for (int i = 1; i <= 3; i++)
		{
			GameObject track = new GameObject("track");
			track.AddComponent<AudioSource>();
			Resources.Put("Sound/Tracks/track_" + i + "_loop", track);
		}
		GameObject click = new GameObject("sound");
		click.AddComponent<AudioSource>();
		Resources.Put("Sound/action/ventiliator", click);
		CPlayerData p = CBlankLevel.MakePlayer(5);
		p.bMusicOff = false;
		p.bSoundOff = false;
		CGame game = CBlankLevel.Open();
		CTestLevel.Run(0.1f);
		AudioSource[] music = Camera.main.GetComponentsInChildren<AudioSource>();
		Assert.Single(music);
		Assert.True(music[0].isPlaying);

		// One-shot sounds go when done; none play with the sound off.
		game.PlaySound("action/ventiliator", Vector3.zero);
		// A one-shot sound is an object named "Sound:" plus its path, which is how the fact sees
		// it come and go.
		Assert.True(Shown("Sound:action/ventiliator"));
		CTestLevel.Run(0.1f);
		Assert.False(Shown("Sound:action/ventiliator"));
		p.bSoundOff = true;
		game.PlaySound("action/ventiliator", Vector3.zero);
		Assert.False(Shown("Sound:action/ventiliator"));

		// Effects go after their life.
		game.PlayFx("FX/Explosion", Vector3.zero);
		// The explosion is still there at 2.5 s and gone by 3.5 s, so its life falls between the
		// two.
		CTestLevel.Run(2.5f);
		Assert.True(Shown("FX:FX/Explosion"));
		CTestLevel.Run(1);
		Assert.False(Shown("FX:FX/Explosion"));

		// The camera sways by at most 0.2 degrees; a tremor shakes it and it comes back.
		Vector3 start = Camera.main.transform.position;
		float fSway = 0;
		float fShake = 0;
		game.Tremor();
		for (int i = 0; i < 20; i++)
		{
			CTestLevel.Run(CTestLevel.FRAME);
			float y = Camera.main.transform.eulerAngles.y;
			// eulerAngles read 0 to 360, so a small turn to the other side reads near 360; min(y,
			// 360 - y) turns both into a size, e.g. 359.9 gives 0.1.
			fSway = System.Math.Max(fSway, System.Math.Min(y, 360 - y));
			fShake = System.Math.Max(fShake, Vector3.Distance(start, Camera.main.transform.position));
		}
		Assert.True(fSway > 0.05f && fSway <= 0.2001f);
		Assert.True(fShake > 1);
		CTestLevel.Run(1);
		// Within the last frame's remainder of the fade (one frame is a sixth of the 0.2 s fade).
		Assert.True(Vector3.Distance(start, Camera.main.transform.position) < 2);

		// The press freezes once it has risen 10 over its lowest point, and crushes what it hits,
		// even an item nothing has hit yet.
		GameObject press = GameObject.Find("Press");
		press.transform.position = new Vector3(0, 11, 0);
		CTestLevel.Run(0.1f);
		Assert.True(press.rigidbody.isKinematic);
		press.GetComponent<CPress>().StartPress();
		Assert.False(press.rigidbody.isKinematic);
		GameObject radiator = CTestLevel.Spawn(game, "car_part_radiator", new Vector3(0, 0, 0));
		press.SendMessage("OnCollisionEnter", CTestLevel.Hit(press, radiator));
		CTestLevel.Run(0.1f);
		// A fresh radiator crushed by the press breaks and scores 485, as a smashed one does.
		Assert.False(radiator.active);
		Assert.Equal(485, Score);

		// With the sound on, the shutters close at the level's end with their sound.
		Resources.Put("Sound/action/stvorki", click);
		p.bSoundOff = false;
		game.LevelLost();
		CTestLevel.Run(1.1f);
		CTestLevel.Tap(0, 0);
		Assert.True(Shown("Sound:action/stvorki"));
	}

	[Fact]
	public void Job22_AchievementOverlayCountsTimeAndShowsNotices()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(5);
		CPlayerProfile profile = CTestLevel.Player.currentProfile;
		float fStart = profile.fTotalTime;
		CTestLevel.Run(3);
		// Three seconds of play add 3/60 = 0.05 to fTotalTime, so the profile counts play time in
		// minutes.
		Assert.Equal(fStart + 3f / 60, profile.fTotalTime, 3);

		CAchieve a = new CAchieve();
		a.sName = "First drop";
		// An achievement reaches the overlay as the onTakeAchieve message sent to the game's
		// object.
		game.gameObject.SendMessage("onTakeAchieve", a);
		IList notices = (IList)CTestLevel.Get(game.achieve, "achs");
		Assert.Equal(1, notices.Count);
		CTestLevel.Run(2);
		// After 2 s the notice rests at y 690, and after a further 1.1 s it is removed from the
		// list.
		Assert.Equal(690f, (float)CTestLevel.Get(notices[0], "y"));
		CTestLevel.Run(1.1f);
		Assert.Empty((IList)CTestLevel.Get(game.achieve, "achs"));
		// The save file exists by then in the folder Clean made for this fact.
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "save_ver0006.data")));
	}
}
