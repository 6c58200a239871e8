/*
 * Finds the JCsProfiler component on the same GameObject at Start, logs an error if it is missing,
 * and exposes the result through a static accessor.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public partial class JCsProfilerAdapter : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start ()
	{
		profilerInstance = GetComponent("JCsProfiler");
		if(!RuntimeServices.ToBool(profilerInstance))
			Debug.LogError(" No instance of JCsProfiler found, You need to attach both scripts to the same GameObject");
	}
	
	/// <summary>
	/// Because this method is static, it returns the one shared value, set by whichever adapter's
	/// Start ran most recently.
	/// </summary>
	public static object GetProfilerInstance()
	{
		return profilerInstance;
	}
	public virtual void Main(){}
}
