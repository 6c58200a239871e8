// Stand-in for the engine's AndroidJNI bridge: a small Java side that holds classes by name,
// objects of those classes and static object fields. UnityPlayer.currentActivity holds no activity
// unless the host sets one. CallVoidMethod records the method called; no ad is ever shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct jvalue
	{
	}

	public static class AndroidJNI
	{
		static List<string> classes = new List<string>();            // handle - 1 -> class name
		static List<IntPtr> objects = new List<IntPtr>();            // handle - 1 -> class handle
		static List<string> ids = new List<string>();                // handle - 1 -> "class.name"
		static Dictionary<string, IntPtr> statics = new Dictionary<string, IntPtr>();
		/// <summary>"class.method" of every CallVoidMethod, in order.</summary>
		public static List<string> calls = new List<string>();

		public static int AttachCurrentThread() { return 0; }

		public static IntPtr FindClass(string name)
		{
			int i = classes.IndexOf(name);
			if (i < 0) { classes.Add(name); i = classes.Count - 1; }
			return (IntPtr)(i + 1);
		}

		/// <summary>A new object of the class.</summary>
		public static IntPtr AllocObject(IntPtr clazz)
		{
			objects.Add(clazz);
			return (IntPtr)objects.Count;
		}

		static IntPtr Id(IntPtr clazz, string name)
		{
			string key = classes[(int)clazz - 1] + "." + name;
			int i = ids.IndexOf(key);
			if (i < 0) { ids.Add(key); i = ids.Count - 1; }
			return (IntPtr)(i + 1);
		}

		public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return Id(clazz, name); }
		public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { return Id(clazz, name); }

		public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID)
		{
			IntPtr v;
			return statics.TryGetValue(ids[(int)fieldID - 1], out v) ? v : IntPtr.Zero;
		}

		public static void SetStaticObjectField(IntPtr clazz, IntPtr fieldID, IntPtr val) { statics[ids[(int)fieldID - 1]] = val; }

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
		{
			return obj != IntPtr.Zero && objects[(int)obj - 1] == clazz;
		}

		public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			calls.Add(ids[(int)methodID - 1]);
		}
	}
}
