/*
 * Drives the menu scenes through CTestMenu and CTestLevel and checks what the player sees and what
 * gets saved. The tests cover the logo timing, New Game and Continue, chapter and level choice,
 * settings, credits, the profile list, unlocking on return from a level, the older menu scripts,
 * and quitting on Escape. Every test starts with CTestLevel.Clean. Player data is set up before
 * CTestMenu.Open so it is in place when the menu opens. CTestLevel.Run advances time so turns and
 * timers can finish before the asserts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reads the player CTestLevel holds, so asserts look at the same data the menu changes.
	/// </summary>
	static CPlayerData Player { get { return CTestLevel.Player; } }

	/// <summary>A player with a profile, as a returning one; sound and music on unless said.</summary>
	static CPlayerData Profile(string toMenu)
	{
		CPlayerData p = CBlankLevel.MakePlayer(1);
		p.bSoundOff = false;
		p.bMusicOff = false;
		// toMenu picks where the menu opens: "level_select" shows the level buttons with no clicks
		// (Job04, Job08), while "" goes through the main menu.
		p.toMenu = toMenu;
		return p;
	}

	[Fact]
	public void Job01_LogoThenMainMenuByTimeOrTap()
	{
		CTestLevel.Clean();
		CTestMenu.Open();
		// At 3.5 seconds the logo is still up.
		CTestLevel.Run(3.5f);
		// The logo is seen from its own camera.
		Assert.Equal(-560f, Camera.main.transform.position.z, 2);
		Assert.False(CTestMenu.Shown("btnNewGame"));
		// At 6.5 seconds in all, the main menu is up and the camera has moved from z -560 to -500.
		CTestLevel.Run(3.0f);
		Assert.True(CTestMenu.Shown("btnNewGame"));
		Assert.Equal(-500f, Camera.main.transform.position.z, 2);

		CTestLevel.Clean();
		CTestMenu.Open();
		// The second pass checks the tap path: ToMainMenu reaches the main menu with no Run.
		CTestMenu.ToMainMenu();
		Assert.True(CTestMenu.Shown("btnNewGame"));
	}

	[Fact]
	public void Job02_NewGameMakesOrAsksToClearTheProfile()
	{
		CTestLevel.Clean();
		CTestMenu.Open();
		CTestMenu.ToMainMenu();
		// With no profile made, Continue stays hidden.
		Assert.False(CTestMenu.Shown("BtnContinue"));
		CTestMenu.Click("btnNewGame");
		Assert.True(CTestMenu.Shown("btnSelectChapter"));
		Assert.Single(Player.Profiles);
		// With no profile, New Game makes one at once, goes to chapter select and writes the save
		// file.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "save_ver0006.data")));

		// Once a star is recorded, New Game asks before clearing.
		Player.currentProfile.Chapters[0].Levels[0].iStar = 3;
		CTestMenu.Click("btnChapterBack");
		CTestMenu.Click("btnNewGame");
		Assert.Equal("Clear save data?", GameObject.Find("txtMsgBox").GetComponent<TextMesh>().text);
		// No keeps the star and goes back to the main menu.
		CTestMenu.Click("btnMsgNo");
		Assert.True(CTestMenu.Shown("btnNewGame"));
		Assert.Equal(3, Player.currentProfile.Chapters[0].Levels[0].iStar);

		CTestMenu.Click("btnNewGame");
		// Yes resets the profile in place: there is still one profile, and its star is back to 0.
		CTestMenu.Click("btnMsgYes");
		Assert.True(CTestMenu.Shown("btnSelectChapter"));
		Assert.Single(Player.Profiles);
		Assert.Equal(0, Player.currentProfile.Chapters[0].Levels[0].iStar);
	}

	[Fact]
	public void Job03_ContinueToChaptersWhichWrapAndOnlyTheFirstOpens()
	{
		CTestLevel.Clean();
		Profile("");
		CTestMenu.Open();
		CTestMenu.ToMainMenu();
		CTestMenu.Click("BtnContinue");
		GameObject button = GameObject.Find("btnSelectChapter");
		// These are the two materials the chapter button switches between in this test.
		Object soon = Resources.Load("MainMenu/Materials/chaptersoon");
		Object first = Resources.Load("MainMenu/Materials/chapter1");

		Vector3 p = GameObject.Find("btnChapterPrev").transform.position;
		// Prev from the first chapter wraps around to a chapter showing chaptersoon.
		CTestLevel.Tap(p.x, p.y);
		CTestLevel.Run(0.2f);
		// At 0.2 seconds the button is turned. By 0.7 seconds it is back at angle 0 and shows the
		// new material.
		Assert.NotEqual(0f, button.transform.localEulerAngles.z);
		CTestLevel.Run(0.5f);
		Assert.Same(soon, button.renderer.material);
		Assert.Equal(0f, button.transform.localEulerAngles.z, 2);

		// Clicking a chaptersoon chapter stays put. Next wraps back to the first chapter, which
		// opens the level list.
		CTestMenu.Click("btnSelectChapter");
		Assert.True(CTestMenu.Shown("btnSelectChapter"));
		CTestMenu.Click("btnChapterNext");
		Assert.Same(first, button.renderer.material);
		CTestMenu.Click("btnSelectChapter");
		Assert.True(CTestMenu.Shown("btnLevel00"));
	}

	[Fact]
	public void Job04_LevelSelectShowsStarsAndOpensLevelsInAChain()
	{
		CTestLevel.Clean();
		CPlayerData p = Profile("level_select");
		// Five levels count as complete, but only levels 0, 1 and 3 have stars.
		p.currentChapter.iCompleteLevels = 5;
		p.currentChapter.Levels[0].iStar = 2;
		p.currentChapter.Levels[1].iStar = 1;
		p.currentChapter.Levels[3].iStar = 3;
		CTestMenu.Open();
		CTestLevel.Run(0.1f);
		// Level 0 has 2 stars, so Star02 shows and Star03 does not.
		Assert.True(CTestMenu.Shown("Level00_Star02"));
		Assert.False(CTestMenu.Shown("Level00_Star03"));
		Assert.True(CTestMenu.Shown("Level03_Star03"));
		// Level 2 follows a level with stars, so it is open even with none of its own. Level 3
		// follows level 2, which has none, so it stays locked.
		Assert.False(CTestMenu.Shown("Lock02"));
		Assert.True(CTestMenu.Shown("Lock03"));
		// Level 3 has stars but level 2, before it, has none: the chain stops there.
		Assert.True(CTestMenu.Shown("Lock04"));

		// Click gives -1 on locked level 3 and 1 on open level 2, which then becomes the current
		// level by both index and object.
		Assert.Equal(-1, CTestMenu.Click("btnLevel03"));
		Assert.Equal(1, CTestMenu.Click("btnLevel02"));
		Assert.Equal(2, p.iCurrentLevel);
		Assert.Same(p.currentChapter.Levels[2], p.currentLevel);

		// A fresh profile at level select checks that Back returns to chapter select.
		CTestLevel.Clean();
		Profile("level_select");
		CTestMenu.Open();
		CTestLevel.Run(0.1f);
		CTestMenu.Click("btnLevelBack");
		Assert.True(CTestMenu.Shown("btnSelectChapter"));
	}

	[Fact]
	public void Job05_SettingsToggleMusicAndSoundAndSaveThem()
	{
		CTestLevel.Clean();
		CPlayerData p = Profile("");
		CTestMenu.Open();
		CTestMenu.ToMainMenu();
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		// Music plays from the main camera while both switches are on.
		Assert.True(music.isPlaying);
		CTestMenu.Click("btnSettings");
		Object off = Resources.Load("MainMenu/Materials/settings_off");
		Assert.NotSame(off, GameObject.Find("btnSettingsMusic01").renderer.material);

		// Turning both off sets the flags, stops the music and gives both buttons the off
		// material.
		CTestMenu.Click("btnSettingsMusic01");
		CTestMenu.Click("btnSettingsSound01");
		Assert.True(p.bMusicOff);
		Assert.True(p.bSoundOff);
		Assert.False(music.isPlaying);
		Assert.Same(off, GameObject.Find("btnSettingsMusic01").renderer.material);
		Assert.Same(off, GameObject.Find("btnSettingsSound01").renderer.material);
		// A new CPlayerData loaded from storage shows the flags were saved, not only held in
		// memory.
		CPlayerData saved = new GameObject("Saved").AddComponent<CPlayerData>();
		saved.Load();
		Assert.True(saved.bMusicOff && saved.bSoundOff);

		CTestMenu.Click("btnSettingsBack01");
		Assert.True(CTestMenu.Shown("btnNewGame"));
	}

	[Fact]
	public void Job06_CreditsScrollUpAndAnyReleaseClosesThem()
	{
		CTestLevel.Clean();
		CTestMenu.Open();
		CTestMenu.ToMainMenu();
		CTestMenu.Click("btnAutors");
		GUITexture credits = GameObject.Find("credits").GetComponent<GUITexture>();
		// The credits start above y -2300 (-2400 + 100). A release anywhere hides both credits and
		// greditsFon.
		Assert.True(credits.pixelInset.y > -2400 + 100);
		CTestLevel.Release(600, 900);
		Assert.False(CTestMenu.Shown("credits"));
		Assert.False(CTestMenu.Shown("greditsFon"));
	}

	[Fact]
	public void Job07_PlayerListSelectsAndDeletesProfiles()
	{
		CTestLevel.Clean();
		CPlayerData p = Profile("");
		// NewProfile adds a second profile named Second. currentProfile is set back to the first
		// so that choosing the second can be seen.
		p.sProfileName = "Second";
		p.NewProfile();
		p.currentProfile = p.Profiles[0];
		CTestMenu.Open();
		CTestMenu.ToMainMenu();

		CTestMenu.Click("btnSPlayer1");
		// The chosen row is wrapped in "> <", and a free slot reads "empty".
		Assert.Equal("> Second <", GameObject.Find("txtSPlayer1").GetComponent<TextMesh>().text);
		Assert.Equal("empty", GameObject.Find("txtSPlayer2").GetComponent<TextMesh>().text);
		Assert.Equal("Ok", GameObject.Find("txtSOk").GetComponent<TextMesh>().text);
		CTestMenu.Click("btnSOk");
		// Ok makes the chosen profile current.
		Assert.Same(p.Profiles[1], p.currentProfile);

		CTestMenu.Click("btnSPlayer0");
		CTestMenu.Click("btnSDel");
		Assert.Equal("Are you sure?", GameObject.Find("txtMsgBox").GetComponent<TextMesh>().text);
		// Deleting asks first. After Yes, the remaining profile moves to index 0 and its iProfile
		// becomes 0 to match.
		CTestMenu.Click("btnMsgYes");
		Assert.Single(p.Profiles);
		Assert.Equal("Second", p.Profiles[0].name);
		Assert.Equal(0, p.Profiles[0].iProfile);
	}

	[Fact]
	public void Job08_ReturningFromTheFrontierLevelUnlocksTheNext()
	{
		CTestLevel.Clean();
		CPlayerData p = Profile("level_select");
		// Coming back from level 1 while the count is 1 raises the count to 2, and the raised
		// count is saved.
		p.iCurrentLevel = 1;
		p.currentChapter.iCompleteLevels = 1;
		CTestMenu.Open();
		Assert.Equal(2, p.currentChapter.iCompleteLevels);
		Assert.True(CTestMenu.Shown("btnLevel00"));
		CPlayerData saved = new GameObject("Saved").AddComponent<CPlayerData>();
		saved.Load();
		Assert.Equal(2, saved.Profiles[0].Chapters[0].iCompleteLevels);

		// Replaying an earlier level unlocks nothing.
		CTestLevel.Clean();
		p = Profile("level_select");
		// Level 0 is below the count of 3, so the count stays at 3.
		p.iCurrentLevel = 0;
		p.currentChapter.iCompleteLevels = 3;
		CTestMenu.Open();
		Assert.Equal(3, p.currentChapter.iCompleteLevels);
	}

	[Fact]
	public void Job09_OlderMenusMakeOnePlayerAndLoadTheirLevels()
	{
		CTestLevel.Clean();
		// Builds the scene the older main menu works with here: a prefPoint resource, a camera and
		// two text buttons.
		Resources.Put("prefPoint", new GameObject("prefPoint"));
		CBlankLevel.Add<Camera>("Main Camera", null).transform.position = new Vector3(0, 0, -100);
		CBlankLevel.Button("txtPlayGame", null, 100, 100);
		CBlankLevel.Button("txtCredits", null, 200, 100);
		CBlankLevel.Add<CMenuMain>("Menu", null);
		CTestLevel.Run(0.1f);
		// The first menu makes a Player object. Hiding it leaves none to find, so the second menu
		// made no second Player.
		GameObject first = GameObject.Find("Player");
		CBlankLevel.Add<CMenuMain>("Menu again", null);
		CTestLevel.Run(0.1f);
		first.active = false;
		Assert.Null(GameObject.Find("Player"));
		first.active = true;
		// Tapping txtPlayGame gives 2, the same result Play Again gives in the loop below.
		Assert.Equal(2, CTestLevel.Tap(100, 100));

		// The lose menu is built twice. The first pass taps txtPlayAgain at x 200 and expects 2.
		// The second taps txtMainMenu at x 100 and expects 0.
		for (int i = 0; i < 2; i++)
		{
			CTestLevel.Clean();
			CBlankLevel.MakePlayer(3).currentLevel.iLevelScore = 4500;
			CBlankLevel.Add<Camera>("Main Camera", null).transform.position = new Vector3(0, 0, -100);
			CBlankLevel.Button("txtMainMenu", null, 100, 100);
			CBlankLevel.Button("txtPlayAgain", null, 200, 100);
			CBlankLevel.Add<TextMesh>("txtScore", null);
			CBlankLevel.Add<TextMesh>("txtBestScore", null);
			CBlankLevel.Add<CMenuLevelLose>("Menu", null);
			CTestLevel.Run(0.1f);
			// The score line shows the level score set on the player, 4500.
			Assert.Equal("Score: 4500", GameObject.Find("txtScore").GetComponent<TextMesh>().text);
			Assert.Equal(i == 0 ? 2 : 0, CTestLevel.Tap(i == 0 ? 200 : 100, 100));
		}
	}

	[Fact]
	public void Job10_EscapeQuitsInEveryScene()
	{
		CTestLevel.Clean();
		CTestMenu.Open();
		// Holding Escape for one short run quits from the menu, from a game level and from the
		// older main menu.
		Input.HoldKey(KeyCode.Escape, true);
		CTestLevel.Run(0.1f);
		Assert.True(Application.bQuit);

		CTestLevel.Clean();
		CTestLevel.OpenGame(5);
		Input.HoldKey(KeyCode.Escape, true);
		CTestLevel.Run(0.1f);
		Assert.True(Application.bQuit);

		CTestLevel.Clean();
		Resources.Put("prefPoint", new GameObject("prefPoint"));
		CBlankLevel.Add<Camera>("Main Camera", null);
		CBlankLevel.Blank("txtPlayGame", null);
		CBlankLevel.Blank("txtCredits", null);
		CBlankLevel.Add<CMenuMain>("Menu", null);
		Input.HoldKey(KeyCode.Escape, true);
		CTestLevel.Run(0.1f);
		Assert.True(Application.bQuit);
	}
}
