using UnityEngine;
using Xunit;

public class SlipTests
{
	[Fact]
	public void PoliceHoodThatCameOffNoLongerPassesHitsToTheCar()
	{
		CTestLevel.Clean();
		CTestLevel.Prefab("prefPolicia", "Body", "Body/Body_dmg0", "Body/Body_dmg1", "Hood_dmg0", "Hood_dmg1", "Hood_dmg2",
			"Hood", "Hood/CoverHood_dmg0", "Hood/CoverHood_dmg1");
		CTestLevel.Child((GameObject)Resources.Load("prefPolicia"), "Body").AddComponent<Rigidbody>();
		CGame game = CTestLevel.OpenGame(5);
		GameObject car = CTestLevel.Spawn(game, "car_policia", new Vector3(0, 0, 0));
		GameObject cover = CTestLevel.Child(car, "CoverHood_dmg0");

		// A dropped engine (stone on metal) spends the hood's hit points; the hood comes off.
		CItemBase engine = CTestLevel.Spawn(game, "car_part_motorengine", new Vector3(0, 50, 0)).GetComponent<CItemBase>();
		game.flyItem = engine;
		engine.gameObject.SendMessage("OnCollisionEnter", CTestLevel.Hit(cover));
		CTestLevel.Run(0.1f);
		Assert.Null(CTestLevel.Child(car, "Hood"));

		// The press then crushes the loose hood: the car must not take it.
		int iCars = game.iLeftCar;
		GameObject.Find("Press").SendMessage("OnCollisionEnter", CTestLevel.Hit(cover));
		CTestLevel.Run(0.1f);
		Assert.Equal(iCars, game.iLeftCar);
		Assert.True(car.active);
	}

	[Fact]
	public void EnableAdsReachesTheRunningAdActivity()
	{
		System.IntPtr activity = AndroidJNI.AllocObject(AndroidJNI.FindClass("com/welredex/Destructis/AdMobTestActivity"));
		System.IntPtr player = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
		AndroidJNI.SetStaticObjectField(player, AndroidJNI.GetStaticFieldID(player, "currentActivity", "Landroid/app/Activity;"), activity);
		AndroidJNI.calls.Clear();

		AdvertisementManager.EnableAds();
		Assert.True(AdvertisementManager.IsAdvVisible);
		AdvertisementManager.DisableAds();
		Assert.False(AdvertisementManager.IsAdvVisible);
		Assert.Equal(new string[] { "com/welredex/Destructis/AdMobTestActivity.EnableAds", "com/welredex/Destructis/AdMobTestActivity.DisableAds" }, AndroidJNI.calls.ToArray());
	}
}
