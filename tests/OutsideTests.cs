/*
 * Checks two outside hooks. Ad calls must reach Java only while the current activity is the
 * expected ad activity. The profiler adapter must find a profiler only on its own game object.
 */
using UnityEngine;
using Xunit;

public class OutsideTests
{
	[Fact]
	public void Job23_AdsReachOnlyTheRunningAdActivity()
	{
		AdvertisementManager.IsAdvVisible = false;
		System.IntPtr player = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		System.IntPtr field = AndroidJNI.GetStaticFieldID(player, "currentActivity", "Landroid/app/Activity;");
		// With another activity current, ShowAds makes no JNI call and leaves IsAdvVisible false.
		AndroidJNI.SetStaticObjectField(player, field, AndroidJNI.AllocObject(AndroidJNI.FindClass("com/example/OtherActivity")));
		AndroidJNI.calls.Clear();
		AdvertisementManager.ShowAds();
		Assert.False(AdvertisementManager.IsAdvVisible);
		Assert.Empty(AndroidJNI.calls);

		System.IntPtr activity = AndroidJNI.AllocObject(AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity"));
		AndroidJNI.SetStaticObjectField(player, field, activity);
		AdvertisementManager.EnableAds();
		Assert.True(AdvertisementManager.IsAdvVisible);
		AdvertisementManager.HideAds();
		Assert.False(AdvertisementManager.IsAdvVisible);
		AdvertisementManager.ShowAds();
		Assert.True(AdvertisementManager.IsAdvVisible);
		AdvertisementManager.DisableAds();
		Assert.False(AdvertisementManager.IsAdvVisible);
		string cls = "com/welredex/Destructis/AdMobTestActivity.";
		// Each of the four calls reaches the ad activity once and in call order, and IsAdvVisible
		// follows each call.
		Assert.Equal(new string[] { cls + "EnableAds", cls + "HideAdv", cls + "ShowAdv", cls + "DisableAds" }, AndroidJNI.calls.ToArray());
	}

	[Fact]
	public void Job24_ProfilerAdapterFindsTheProfilerOnItsObject()
	{
		CTestLevel.Clean();
		CBlankLevel.Add<JCsProfilerAdapter>("Alone", null);
		CBlankLevel.Blank("Other", null).AddComponent<JCsProfiler>();
		// The adapter on Alone has no profiler beside it. After a frame it finds none, even though
		// Other carries one.
		Engine.Frame(CTestLevel.FRAME);
		Assert.Null(JCsProfilerAdapter.GetProfilerInstance());

		GameObject go = CBlankLevel.Blank("Profiler", null);
		JCsProfiler profiler = go.AddComponent<JCsProfiler>();
		go.AddComponent<JCsProfilerAdapter>();
		Engine.Frame(CTestLevel.FRAME);
		// With profiler and adapter on one object, the adapter returns that same profiler.
		Assert.Same(profiler, JCsProfilerAdapter.GetProfilerInstance());
	}
}
