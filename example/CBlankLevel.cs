using UnityEngine;

/// <summary>
/// The game level (scene 1) as blank objects under the names that CGame and CGuiPause look up,
/// with the engine components they read, and blank placeholders in Resources. The level's real
/// scene, prefabs and art are engine content and are not here; car prefabs stay absent.
/// </summary>
public static class CBlankLevel
{
	public static GameObject Blank(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Blank(name, parent).AddComponent<T>();
	}

	static GUITexture GuiTexture(string name, GameObject parent, float x, float y, float w, float h)
	{
		GUITexture gt = Add<GUITexture>(name, parent);
		gt.transform.position = new Vector3(x, y, 0);
		gt.pixelInset = new Rect(0, 0, w, h);
		return gt;
	}

	/// <summary>A 3D button that the game's raycasts hit on layer 10.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject go = Blank(name, parent);
		go.layer = 10;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider>().size = new Vector3(40, 40, 40);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>The Player object as the menu leaves it: a new profile, chapter 0, the level to play; music and sound off.</summary>
	public static CPlayerData MakePlayer(int iLevel)
	{
		CPlayerData player = Blank("Player", null).AddComponent<CPlayerData>();
		player.NewProfile();
		player.SetChapter(0);
		player.iCurrentLevel = iLevel - 1;
		player.currentLevel = player.currentChapter.Levels[iLevel - 1];
		player.bMusicOff = true;
		player.bSoundOff = true;
		return player;
	}

	public static void PutResources()
	{
		Resources.Put("prefPoint", new GameObject("prefPoint"));
		GameObject score = new GameObject("score");
		score.AddComponent<TextMesh>();
		score.AddComponent<MeshRenderer>();
		Resources.Put("Other/score", score);
		foreach (string fx in new string[] { "FX/MagnetSparks", "FX/Explosion", "FX/freezeExplosion", "FX/cloudBurn", "FX/cloudBurnDark", "FX/Dust", "FX/Hit_Light", "FX/Destroy_Light", "FX/Hit_Dark", "FX/Destroy_Dark", "FX/taxiBody", "FX/taxiF", "FX/taxiB" })
		{
			GameObject go = new GameObject(fx);
			// Clouds are taken by a press, so they can be hit.
			if (fx.StartsWith("FX/cloud")) go.AddComponent<BoxCollider>().size = new Vector3(40, 40, 40);
			Resources.Put(fx, go);
		}
		foreach (string pref in PrefabList.prefabList)
		{
			// The cars' prefabs are engine content with named parts: they stay absent.
			if (pref.StartsWith("pref")) continue;
			GameObject item = new GameObject(pref);
			item.AddComponent<MeshRenderer>();
			item.AddComponent<BoxCollider>().size = new Vector3(40, 40, 40);
			Resources.Put(pref, item);
		}
		Resources.Put("Levels/1lvl", new Texture());
	}

	/// <summary>Builds the level's objects and resources, then starts CGame on its own object.</summary>
	public static CGame Open()
	{
		PutResources();
		Blank("Main Camera", null).AddComponent<Camera>().transform.position = new Vector3(0, 0, -1000);

		GameObject hud = Blank("guiHud", null);
		GuiTexture("back", null, 0.5f, 0, 640, 960);
		GuiTexture("btnPause", hud, 0.9f, 0.9f, 40, 40).texture = new Texture { width = 40, height = 40 };
		foreach (string name in new string[] { "guiScore", "guiTimeLeft", "guiCarLeft", "guiItemLeft", "guiGreenCloudLeft", "guiDebug" })
		{
			Add<GUIText>(name, hud);
		}
		Button("Switch_base", hud, 200, 100);

		GameObject complete = Blank("guiLevelComplete", null);
		for (int i = 1; i <= 10; i++)
		{
			Blank("Level " + i + " Complete", complete);
			Blank("Level " + i + " Failed", complete);
		}
		foreach (string name in new string[] { "Star01", "Star01off", "Star02", "Star02off", "Star03", "Star03off" })
		{
			Blank(name, complete);
		}
		foreach (string name in new string[] { "txtLevelScore", "txtLevelBestScore", "txtLevelTime", "txtLevelCars", "txtLevelName" })
		{
			Add<TextMesh>(name, complete);
		}
		Button("Press_NextLevel", null, 100, 500);
		Button("Press_Retry", null, 200, 500);
		Button("Press_MainMenu", null, 300, 500);

		Add<GUITexture>("goTutorialTap", null);
		Blank("guiTutorialFon", null);
		Add<GUITexture>("guiTutorials", null);
		Add<GUITexture>("guiLevelEnd", null);

		GameObject pause = Blank("guiPause", null);
		Add<GUITexture>("guiPauseLevel", pause);
		GuiTexture("btnContinue", pause, 0.5f, 0.6f, 200, 50);
		GuiTexture("btnLevelSelect", pause, 0.5f, 0.5f, 200, 50);
		GuiTexture("btnMainMenu", pause, 0.5f, 0.4f, 200, 50);
		GuiTexture("btnRestartLevel", pause, 0.5f, 0.3f, 200, 50);

		Blank("Press", null).AddComponent<Rigidbody>();
		Blank("press_left", null);
		Blank("press_right", null);
		Add<Animation>("Machine_Anim", null);
		Add<Animation>("Heads", null);
		Add<Animation>("AirFlow", null);
		Add<Animation>("Blackout", null);
		Add<Animation>("Roller", null);
		Blank("ventil", null).transform.position = new Vector3(-250, 300, 0);
		Blank("smoke", null);
		Blank("smoke2", null);
		Add<MeshRenderer>("LevelCounter", null);
		Blank("Counter_01", null);
		Blank("Counter_02", null);
		Blank("Counter_03", null);
		GameObject magnet = Blank("Magnet", null);
		magnet.AddComponent<Rigidbody>();
		// Left of the crane's bound, so the first item is hung at once.
		magnet.transform.position = new Vector3(-300, 400, 0);

		return Blank("Game", null).AddComponent<CGame>();
	}
}
