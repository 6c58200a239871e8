using UnityEngine;

/// <summary>
/// The menu level (scene 0) as blank objects under the names CTrashMenu2 looks up: groups of
/// buttons with box colliders at their own screen points, marker objects for the menu cameras,
/// the main camera with its music, and blank placeholders for the clicks and materials.
/// </summary>
public static class CTestMenu
{
	static int iNext;

	static GameObject Button(string name, GameObject parent)
	{
		iNext++;
		return CBlankLevel.Button(name, parent, 50 * (iNext % 12) + 25, 50 * (iNext / 12) + 25);
	}

	static void Group(string name, params string[] buttons)
	{
		GameObject group = CBlankLevel.Blank(name, null);
		foreach (string b in buttons) Button(b, group);
	}

	public static void Build()
	{
		iNext = 0;
		Resources.Put("prefPoint", new GameObject("prefPoint"));
		GameObject text = new GameObject("dummyText");
		text.AddComponent<TextMesh>();
		Resources.Put("Other/dummyText", text);
		foreach (string m in new string[] { "chapter1", "chaptersoon", "settings_on", "settings_off" })
		{
			Resources.Put("MainMenu/Materials/" + m, new Material());
		}
		for (int i = 1; i <= 4; i++)
		{
			GameObject click = new GameObject("klik");
			click.AddComponent<AudioSource>();
			Resources.Put("Sound/action/klik_" + i, click);
		}
		GameObject cam = CBlankLevel.Blank("Main Camera", null);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().loop = true;
		string[] cameras = { "CameraMainMenu", "CameraChapter", "CameraMsgBox", "CameraLevels", "CameraSettings", "CameraAutors", "CameraLogo" };
		for (int i = 0; i < cameras.Length; i++)
		{
			CBlankLevel.Blank(cameras[i], null).transform.position = new Vector3(100 * i, 10 * i, -500 - 10 * i);
		}
		CBlankLevel.Add<GUITexture>("credits", null).pixelInset = new Rect(0, 0, 640, 2000);
		CBlankLevel.Blank("greditsFon", null);
		CBlankLevel.Add<Animation>("Anim_logo", null);
		Group("MainMenuDummy", "btnNewGame", "BtnContinue", "btnAutors", "btnSettings");
		Group("ChapterDummy", "btnSelectChapter", "btnChapterBack", "btnChapterPrev", "btnChapterNext");
		Group("MsgBoxDummy", "btnMsgNo", "btnMsgYes", "btnMasBoxTxt");
		Group("SettingsDummy", "btnSettingsBack01", "btnSettingsSound01", "btnSettingsMusic01");
		Group("LevelDummy", "btnLevel00", "btnLevel01", "btnLevel02", "btnLevel03", "btnLevel04", "btnLevel05", "btnLevel06", "btnLevel07", "btnLevel08", "btnLevel09", "btnLevelBack");
		GameObject levels = GameObject.Find("LevelDummy");
		for (int i = 0; i < 10; i++)
		{
			CBlankLevel.Blank("Lock0" + (i == 0 ? "" : "" + i), levels);
			for (int j = 1; j <= 3; j++) CBlankLevel.Blank("Level0" + i + "_Star0" + j, levels);
		}
		// The player list's buttons and texts stand in the scene on their own.
		for (int i = 0; i < 4; i++)
		{
			Button("btnSPlayer" + i, null);
			CBlankLevel.Add<TextMesh>("txtSPlayer" + i, null);
		}
		Button("btnSOk", null);
		Button("btnSDel", null);
		CBlankLevel.Add<TextMesh>("txtSOk", null);
	}

	/// <summary>Builds the menu and starts CTrashMenu2 on its own object (first frame run).</summary>
	public static CTrashMenu2 Open()
	{
		Build();
		CTrashMenu2 menu = CBlankLevel.Add<CTrashMenu2>("Menu", null);
		Engine.Frame(CTestLevel.FRAME);
		return menu;
	}

	/// <summary>Taps a button where it stands on the screen, then waits out the camera blend.</summary>
	public static int Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Vector3 p = go.transform.position;
		CTestLevel.Press(p.x, p.y);
		int level = CTestLevel.Release(p.x, p.y);
		if (level >= 0) return level;
		return CTestLevel.Run(2.5f);
	}

	/// <summary>Taps away the logo and waits for the main menu.</summary>
	public static void ToMainMenu()
	{
		CTestLevel.Tap(630, 950);
		CTestLevel.Run(2.5f);
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }
}
