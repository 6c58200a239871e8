// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): the scene is a plain list of objects; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string sName = "";
		internal bool bDestroyed;

		public virtual string name { get { return sName; } set { sName = value; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.bDestroyed; }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && bDestroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Inside a frame the object goes at the frame's end, as in the engine; outside one at once.</summary>
		public static void Destroy(Object obj)
		{
			if (Dead(obj)) return;
			if (Engine.bInFrame) Engine.pendingDestroy.Add(obj);
			else obj.DestroyNow();
		}
		public static void DestroyObject(Object obj) { Destroy(obj); }

		internal virtual void DestroyNow() { bDestroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go) go.bKeepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject) return ((GameObject)original).Clone(null);
			// Any other object comes back as itself, not a copy, unlike Unity, where instantiating
			// a component copies its whole GameObject and returns the copied component.
			return original;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			GameObject go = o as GameObject;
			if (go)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return o;
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the running scene, children included.</summary>
		internal static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		internal bool bKeepOnLoad;
		internal bool bInScene;
		bool bActiveSelf = true;

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			bInScene = true;
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>Reads as active in the hierarchy; sets the object's own flag.</summary>
		public bool active
		{
			get { return bActiveSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { bActiveSelf = value; }
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in scene)
			{
				// Only the object's own name is compared, so a path such as "Parent/Child" finds
				// nothing here, unlike Unity's Find, which follows a slash-separated path down the
				// hierarchy.
				if (go.name == name && go.active) return go;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (bInScene && c is MonoBehaviour) Engine.Register((MonoBehaviour)c);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T && !c.bDestroyed) return c as T;
			}
			return null;
		}

		internal List<T> GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.bDestroyed) list.Add(c as T);
			}
			return list;
		}

		/// <summary>Finds a component by its type's name.</summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (c.GetType().Name == type && !c.bDestroyed) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !active) return;
			foreach (Component c in components)
			{
				if (c is T && !c.bDestroyed) list.Add(c as T);
			}
			foreach (Transform t in transform.children) t.gameObject.Collect(list, includeInactive);
		}

		/// <summary>Calls the named method on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && !c.bDestroyed) Engine.Call((MonoBehaviour)c, methodName, value);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		internal override void DestroyNow()
		{
			if (bDestroyed) return;
			foreach (Transform t in transform.children.ToArray()) t.gameObject.DestroyNow();
			foreach (Component c in components) c.bDestroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			scene.Remove(this);
			bDestroyed = true;
		}

		/// <summary>A copy of this object with its children and components (fields copied as they are).</summary>
		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name + (parent == null ? "(Clone)" : ""));
			go.layer = layer;
			go.bActiveSelf = bActiveSelf;
			Transform t = go.transform;
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			if (parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			for (int i = 1; i < components.Count; i++)
			{
				if (components[i].bDestroyed) continue;
				go.Attach(components[i].Copy());
			}
			foreach (Transform c in transform.children) c.gameObject.Clone(t);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal Component Copy()
		{
			// Every field, public or private, is copied as it stands, so references into the
			// original's hierarchy still point at the original; Unity copies serialized fields
			// only and points references within the copied hierarchy at the copies.
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour) ((MonoBehaviour)c).bStarted = false;
			return c;
		}

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public HingeJoint hingeJoint { get { return gameObject.hingeJoint; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		internal override void DestroyNow()
		{
			bDestroyed = true;
			// A Transform is taken off the list like any other component here, while Unity refuses
			// to destroy a Transform on its own and reports an error.
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition = new Vector3(0, 0, 0);
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		/// <summary>Re-parenting keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }

		public void DetachChildren()
		{
			foreach (Transform t in children.ToArray()) t.parent = null;
		}

		Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bStarted;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = this;
			c.routine = routine;
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float fResumeTime;
		internal int iFrame;
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float fSeconds;

		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}
}
