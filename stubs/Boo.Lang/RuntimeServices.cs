// Stand-in for the UnityScript runtime's Boo.Lang.Runtime.RuntimeServices, written from its one
// caller (JCsProfilerAdapter): the truth of a value as UnityScript sees it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object o)
		{
			if (o is UnityEngine.Object) return (UnityEngine.Object)o;
			if (o is bool) return (bool)o;
			return o != null;
		}
	}
}
