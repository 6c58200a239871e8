using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Test host: opens the example's blank game level (or a menu built by the test) on a clean
/// engine stand-in, runs frames, and delivers taps and collisions.
/// </summary>
public static class CTestLevel
{
	public const float FRAME = 1.0f / 30;

	/// <summary>A clean engine, a fresh save folder and an empty prefab dictionary (CGame.Awake fills it).</summary>
	public static void Clean()
	{
		Engine.Reset();
		PrefabList.prefabDictionary.Clear();
		if (sDataDir != null && Directory.Exists(sDataDir)) Directory.Delete(sDataDir, true);
		sDataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = sDataDir;
	}

	static string sDataDir;

	/// <summary>The Player as the menu leaves it and the game level started, past its tutorial.</summary>
	public static CGame OpenGame(int iLevel)
	{
		CBlankLevel.MakePlayer(iLevel);
		CGame game = CBlankLevel.Open();
		Engine.Frame(FRAME);
		// Play time starts once the tutorial pages (levels 1-4) are tapped away.
		for (int i = 0; i < 10 && game.fTime == 0; i++) Release(0, 0);
		return game;
	}

	public static CPlayerData Player { get { return GameObject.Find("Player").GetComponent<CPlayerData>(); } }

	public static int Run(float seconds)
	{
		int level = -1;
		int frames = (int)System.Math.Round(seconds / FRAME);
		for (int i = 0; i < frames && level < 0; i++) level = Engine.Frame(FRAME);
		return level;
	}

	public static int Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.PressMouse(0);
		return Engine.Frame(FRAME);
	}

	public static int Release(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.ReleaseMouse(0);
		return Engine.Frame(FRAME);
	}

	public static int Tap(float x, float y)
	{
		Press(x, y);
		return Release(x, y);
	}

	/// <summary>
	/// The collision that self receives when it touches the other object's collider, as the physics
	/// delivers it: its gameObject holds the other side's Rigidbody (found up from the collider hit),
	/// its contact names the two colliders that touched.
	/// </summary>
	public static Collision Hit(GameObject self, GameObject other)
	{
		Collision c = new Collision();
		c.gameObject = other;
		for (Transform t = other.transform; t != null; t = t.parent)
		{
			if (t.gameObject.rigidbody != null) { c.gameObject = t.gameObject; break; }
		}
		ContactPoint p = new ContactPoint();
		p.point = other.transform.position;
		p.thisCollider = self.GetComponent<Collider>();
		p.otherCollider = other.GetComponent<Collider>();
		c.contacts = new ContactPoint[] { p };
		return c;
	}

	/// <summary>A blank prefab with named children (a car's parts), each with a renderer and a box collider.</summary>
	public static GameObject Prefab(string path, params string[] children)
	{
		GameObject root = new GameObject(path);
		foreach (string name in children)
		{
			string[] chain = name.Split('/');
			GameObject parent = root;
			foreach (string part in chain)
			{
				Transform found = null;
				foreach (Transform t in parent.GetComponentsInChildren<Transform>(true))
				{
					if (t.gameObject.name == part) found = t;
				}
				if (found == null)
				{
					GameObject go = CBlankLevel.Blank(part, parent);
					go.AddComponent<MeshRenderer>();
					go.AddComponent<BoxCollider>();
					found = go.transform;
				}
				parent = found.gameObject;
			}
		}
		Resources.Put(path, root);
		return root;
	}

	public static GameObject Child(GameObject root, string name)
	{
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
		{
			if (t.gameObject.name == name) return t.gameObject;
		}
		return null;
	}

	/// <summary>An item spawned loose by the game from its config, as debris and car parts are.</summary>
	public static GameObject Spawn(CGame game, string config, Vector3 pos)
	{
		CItemConfig c = new CItemConfig();
		c.Init(config);
		return game.RespItem(c, pos, false);
	}

	/// <summary>A private field of the game's code, read as the test's window into its state.</summary>
	public static object Get(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	/// <summary>Hangs an item on the crane as CGame.NextItem does, in place of the one it picked.</summary>
	public static GameObject Hang(CGame game, string config)
	{
		CConveyorItem conv = new CConveyorItem();
		conv.Init(config);
		GameObject go = game.RespItem(conv.config, new Vector3(0, 300, 0), true);
		FieldInfo f = typeof(CGame).GetField("craneItem", BindingFlags.Instance | BindingFlags.NonPublic);
		f.SetValue(game, go);
		typeof(CGame).GetField("craneConvItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, conv);
		return go;
	}

	/// <summary>A loose item made the flying one (as a drop makes it), hitting the target object.</summary>
	public static CItemBase Smash(CGame game, string attacker, GameObject target, bool bFullPower)
	{
		CItem item = Spawn(game, attacker, target.transform.position).GetComponent<CItem>();
		item.bPowerDamage = bFullPower;
		game.flyItem = item;
		item.gameObject.SendMessage("OnCollisionEnter", Hit(item.gameObject, target));
		return item;
	}
}
