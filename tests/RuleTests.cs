/*
 * Checks two game rules by reaching into CGame through reflection: the weighted pick of conveyor
 * items, and the end card, stars and best score a level earns.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void WeightedPickFollowsTheRunningTotals()
	{
		CTestLevel.Clean();
		CGame game = CTestLevel.OpenGame(5);
		List<string> items = (List<string>)CTestLevel.Get(game, "listConvItem");
		List<int> totals = (List<int>)CTestLevel.Get(game, "listConvItemChance");
		items.Clear();
		totals.Clear();
		// Weights 3, 0 and 1: running totals 3, 3, 4.
		items.AddRange(new string[] { "car_part_can", "bellroad", "car_part_axis" });
		totals.AddRange(new int[] { 3, 3, 4 });
		// With a full total of 4, the can should come up about 3 in 4 draws (1500 of 2000) and the
		// axis 1 in 4 (500). The ranges allow 150 either way, and the zero-weight item must never
		// appear.
		typeof(CGame).GetField("iFullItemChance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, 4);
		MethodInfo pick = typeof(CGame).GetMethod("GetRandomItem", BindingFlags.Instance | BindingFlags.NonPublic);
		Dictionary<string, int> count = new Dictionary<string, int> { { "car_parts/Prefs/prefCan", 0 }, { "car_parts/news/prefBellroad01", 0 }, { "car_parts/Prefs/prefAxis", 0 } };
		// Picked items are counted by the prefab path in their config.
		for (int i = 0; i < 2000; i++) count[((CConveyorItem)pick.Invoke(game, null)).config.pref]++;
		Assert.Equal(0, count["car_parts/news/prefBellroad01"]);
		Assert.InRange(count["car_parts/Prefs/prefCan"], 1350, 1650);
		Assert.InRange(count["car_parts/Prefs/prefAxis"], 350, 650);
	}

	[Fact]
	public void StarsComeFromScoreCarsAndTimeAndOnlyTheBestIsKept()
	{
		// score reached, cars crushed, time taken -> card, stars
		object[][] cases = {
			new object[] { 8000, false, 10f, "win_cash", 1 },
			new object[] { 8000, true, 10f, "win_car", 3 },
			new object[] { 7999, true, 150f, "win_car", 1 },
			new object[] { 7999, false, 10f, "fail", 0 },
		};
		// Each case starts from 2 stars and a best score of 7999.
		foreach (object[] c in cases)
		{
			CTestLevel.Clean();
			foreach (string card in new string[] { "win_car", "win_cash", "fail" }) Resources.Put("LevelComplete/" + card, new Texture());
			CGame game = CTestLevel.OpenGame(1);
			CPlayerLevel level = CTestLevel.Player.currentLevel;
			level.iStar = 2;
			level.iBestScore = 7999;
			level.iLevelScore = (int)c[0];
			if ((bool)c[1]) game.iLeftCar = 0;
			game.fTime = (float)c[2];
			// 8000 points with cars left gives win_cash and 1 star. With iLeftCar at 0 it gives
			// win_car and 3 stars, or 1 star at 150 seconds. 7999 points with cars left fails with
			// 0 stars.
			game.LevelLost();
			Assert.Same(Resources.Load("LevelComplete/" + c[3]), GameObject.Find("guiLevelEnd").GetComponent<GUITexture>().texture);
			// After 1.1 seconds a tap closes the card and stores the result. iLevelStar holds this
			// run, while iStar and iBestScore keep the higher of the old and new values.
			CTestLevel.Run(1.1f);
			CTestLevel.Tap(0, 0);
			Assert.Equal((int)c[4], level.iLevelStar);
			Assert.Equal(System.Math.Max(2, (int)c[4]), level.iStar);
			Assert.Equal(System.Math.Max(7999, (int)c[0]), level.iBestScore);
		}
	}
}
