// Stand-in for the Unity engine's player loop and the state the host sets (Time, Input, Screen,
// Application, Resources, Debug, GUI, Physics raycasts). The host calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static bool bInFrame;
		internal static int iFrame;
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Runs one frame of the given length: Start, Update, coroutines, OnGUI; then the frame's
		/// destroys and, when a script asked for one, the level load. Returns that level, else -1.
		/// </summary>
		public static int Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.smoothDeltaTime = Time.deltaTime;
			Time.time += Time.deltaTime;
			iFrame++;
			bInFrame = true;
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all)
			{
				if (Live(b) && !b.bStarted)
				{
					b.bStarted = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in all)
			{
				if (Live(b) && b.bStarted) Call(b, "Update", null);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner) coroutines.Remove(c);
				else if (iFrame > c.iFrame && Time.time >= c.fResumeTime) Step(c);
			}
			foreach (MonoBehaviour b in all)
			{
				if (Live(b) && b.bStarted) Call(b, "OnGUI", null);
			}
			Input.EndFrame();
			bInFrame = false;
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list) o.DestroyNow();
			}
			int level = Application.requestedLevel;
			if (level >= 0)
			{
				Application.requestedLevel = -1;
				foreach (GameObject go in GameObject.scene.ToArray())
				{
					if (go.transform.parent == null && !go.bKeepOnLoad) go.DestroyNow();
				}
			}
			behaviours.RemoveAll(b => b.bDestroyed);
			return level;
		}

		/// <summary>Empties the scene, the resources and the host state, as at the program's start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.scene.ToArray()) go.DestroyNow();
			behaviours.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			Resources.assets.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Screen.width = 640;
			Screen.height = 960;
			Input.mousePosition = new Vector3();
			Input.EndFrame();
			Input.keys.Clear();
			Application.requestedLevel = -1;
			Application.bQuit = false;
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.bDestroyed && b.enabled && b.gameObject.bInScene && b.gameObject.active;
		}

		internal static void Register(MonoBehaviour b)
		{
			behaviours.Add(b);
			Call(b, "Awake", null);
		}

		/// <summary>
		/// Calls a message by name, looked up on the behaviour's own type first, private ones
		/// included. An exception is written to the console and the frame goes on.
		/// </summary>
		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
				}
			}
			methods[key] = found;
			return found;
		}

		internal static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.iFrame = iFrame;
			c.fResumeTime = Time.time + (w != null ? w.fSeconds : 0);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float smoothDeltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool[] down = new bool[3];
		static bool[] up = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		/// <summary>Host: the button went down (or up) in the coming frame.</summary>
		public static void PressMouse(int button) { down[button] = true; }
		public static void ReleaseMouse(int button) { up[button] = true; }
		/// <summary>Host: a key is held, or let go.</summary>
		public static void HoldKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

		internal static void EndFrame()
		{
			Array.Clear(down, 0, down.Length);
			Array.Clear(up, 0, up.Length);
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class Application
	{
		static string sDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");

		/// <summary>The level a script asked to load in this frame, else -1.</summary>
		public static int requestedLevel = -1;
		/// <summary>Set once a script has called Quit.</summary>
		public static bool bQuit;

		public static void LoadLevel(int index) { requestedLevel = index; }
		public static void Quit() { bQuit = true; }

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(sDataPath); return sDataPath; }
			set { sDataPath = value; }
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}

		/// <summary>Host: makes an asset loadable by path; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Put(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go)
			{
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					t.gameObject.bInScene = false;
					GameObject.scene.Remove(t.gameObject);
				}
				Engine.behaviours.RemoveAll(b => !b.gameObject.bInScene);
			}
			assets[path] = asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DebugBreak() { }
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text) { }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, -1);
		}

		/// <summary>Tests the ray against the boxes of active box colliders (size times scale around the object's position).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject go in GameObject.scene)
			{
				if (!go.active || ((1 << go.layer) & layerMask) == 0) continue;
				foreach (BoxCollider bc in go.GetComponents<BoxCollider>())
				{
					Vector3 half = Vector3.Scale(bc.size, go.transform.lossyScale) / 2;
					Vector3 c = go.transform.position + bc.center;
					float d;
					if (Slab(ray, c, half, out d) && d <= distance && (!hit || d < hitInfo.distance))
					{
						hit = true;
						hitInfo.collider = bc;
						hitInfo.distance = d;
						hitInfo.point = ray.origin + ray.direction * d;
					}
				}
			}
			return hit;
		}

		static bool Slab(Ray r, Vector3 c, Vector3 half, out float dist)
		{
			float tmin = 0, tmax = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, dir = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) };
			float[] hi = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
			dist = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return false;
			}
			dist = tmin;
			return true;
		}
	}
}
