using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarTests
{
	/// <summary>Named parts "Name", "Name_dmg1", "Name_dmg2" of each group, as the taxi's Init looks them up.</summary>
	static string[] Stages(string suffix, int from, int to, params string[] names)
	{
		List<string> list = new List<string>();
		foreach (string n in names)
		{
			for (int i = from; i <= to; i++) list.Add(n + (i == 0 ? "" : suffix + i));
		}
		return list.ToArray();
	}

	public static void PolicePrefab()
	{
		CTestLevel.Prefab("prefPolicia", "Body", "Body/Body_dmg0", "Body/Body_dmg1", "Hood_dmg0", "Hood_dmg1", "Hood_dmg2",
			"Hood", "Hood/CoverHood_dmg0", "Hood/CoverHood_dmg1");
		CTestLevel.Child((GameObject)Resources.Load("prefPolicia"), "Body").AddComponent<Rigidbody>();
		Hinged((GameObject)Resources.Load("prefPolicia"), "Hood");
	}

	/// <summary>A hinged group (hood, trunk, door) holds its own Rigidbody, as its HingeJoint needs.</summary>
	static void Hinged(GameObject car, string name)
	{
		GameObject group = CTestLevel.Child(car, name);
		group.AddComponent<Rigidbody>();
		group.AddComponent<HingeJoint>();
	}

	static void Kill(CGame game, GameObject part)
	{
		CTestLevel.Smash(game, "DozerBucket", part, true);
		CTestLevel.Run(0.2f);
	}

	[Fact]
	public void Job17_CarsSwitchModelsShedPartsAndCountWhenDestroyed()
	{
		CTestLevel.Clean();
		CTestLevel.Prefab("prefCarTaxi", Stages("_dmg", 0, 2, "Body", "BumperForward", "BumperBack", "Hood", "Trunk", "CoverHood", "CoverTrunk",
			"WheelForward", "WheelBack", "DoorForwardLeft", "DoorForwardRight", "DoorBackLeft", "DoorBackRight"));
		List<string> cadillac = new List<string> { "Body", "Hood", "Trunk", "DoorLeft", "DoorRight" };
		cadillac.AddRange(Stages("_demaje_", 1, 4, "Body/Body"));
		cadillac.AddRange(Stages("_Demaje_", 1, 4, "Hood"));
		cadillac.AddRange(Stages("_Demaje_", 1, 3, "Hood/CoverHood", "Trunk/CoverTrunk"));
		CTestLevel.Prefab("prefCadillac", cadillac.ToArray());
		CTestLevel.Prefab("prefHammer", "Body", "Body/Body_demaje_1", "Body/Body_demaje_2", "Body/Body_demaje_3", "Body/Body_demaje_4",
			"Hood_Demaje_1", "Hood_Demaje_2", "Wheel_Left_Back_demaj_1", "CoverHood_Demaje_1");
		CTestLevel.Prefab("prefTrunk", "Cabine", "Cabine/Cabin_1", "Cabine/Cabin_2", "Cabine/Cabin_3", "Cabine/Cabin_4", "Cabine/Door_1",
			"Frame", "Frame/Wheel_3", "Frame/Lock", "Frame/Chassis");
		foreach (string car in new string[] { "prefCadillac", "prefHammer" })
		{
			CTestLevel.Child((GameObject)Resources.Load(car), "Body").AddComponent<Rigidbody>();
		}
		Hinged((GameObject)Resources.Load("prefCadillac"), "Hood");
		CGame game = CTestLevel.OpenGame(5);
		int iCars = game.iLeftCar;

		// Cadillac: the hood's pool spent, its last model shows and the hood comes off; a hit on
		// the loose hood no longer reaches the car.
		GameObject caddy = CTestLevel.Spawn(game, "car_cadillac", new Vector3(0, 0, 0));
		GameObject cover = CTestLevel.Child(caddy, "CoverHood_Demaje_1");
		CTestLevel.Smash(game, "DozerBucket", cover, true);
		CTestLevel.Run(0.1f);
		Assert.True(CTestLevel.Child(caddy, "Hood_Demaje_4").active);
		Assert.Null(CTestLevel.Child(caddy, "Hood"));
		Assert.NotNull(GameObject.Find("Hood").GetComponent<CItem>());
		Kill(game, cover);
		Assert.Equal(iCars, game.iLeftCar);
		Kill(game, CTestLevel.Child(caddy, "Body_demaje_1"));
		Assert.True(caddy == null);
		Assert.Equal(iCars - 1, game.iLeftCar);

		// Hammer: the body's next stage shows, and a wheel with no model for it comes off; when
		// it breaks, its hood model comes off too.
		GameObject hammer = CTestLevel.Spawn(game, "hammer", new Vector3(0, 0, 0));
		CTestLevel.Smash(game, "DozerBucket", CTestLevel.Child(hammer, "Body_demaje_1"), false);
		CTestLevel.Run(0.1f);
		Assert.Equal(1, hammer.GetComponent<CItemHammer>().iCurrentBodyStage);
		Assert.True(CTestLevel.Child(hammer, "Body_demaje_2").active);
		Assert.NotNull(GameObject.Find("Wheel_Left_Back_demaj_1").GetComponent<CItem>());
		Kill(game, CTestLevel.Child(hammer, "Body_demaje_2"));
		Assert.True(hammer == null);
		Assert.NotNull(GameObject.Find("CoverHood_Demaje_1").GetComponent<CItem>());
		Assert.Equal(iCars - 2, game.iLeftCar);

		// Truck: a cabin hit deforms the cabin and sheds the door; each back hit sheds a part;
		// the back's end counts the car.
		GameObject truck = CTestLevel.Spawn(game, "car_trunk", new Vector3(0, 0, 0));
		CTestLevel.Run(0.1f);
		GameObject cabine = CTestLevel.Child(truck, "Cabine");
		CItem dozer = CTestLevel.Spawn(game, "DozerBucket", new Vector3(0, 0, 0)).GetComponent<CItem>();
		dozer.bPowerDamage = false;
		game.flyItem = dozer;
		Collision hit = CTestLevel.Hit(dozer.gameObject, cabine);
		hit.contacts[0].otherCollider = CTestLevel.Child(truck, "Cabin_1").collider;
		dozer.gameObject.SendMessage("OnCollisionEnter", hit);
		Assert.True(CTestLevel.Child(truck, "Cabin_2").active);
		Assert.Null(CTestLevel.Child(truck, "Door_1"));
		// Flying, its cabin takes its own damage (5) from what it hits.
		CItemTrunkForward front = cabine.GetComponent<CItemTrunkForward>();
		float fCabin = front.fHp;
		game.flyItem = truck.GetComponent<CItemTrunk>();
		cabine.SendMessage("OnCollisionEnter", CTestLevel.Hit(cabine, dozer.gameObject));
		Assert.Equal(fCabin - 5, front.fHp);
		GameObject frame = CTestLevel.Child(truck, "Frame");
		CTestLevel.Smash(game, "DozerBucket", frame, false);
		Assert.True(CTestLevel.Child(truck, "Wheel_3") == null ^ CTestLevel.Child(truck, "Lock") == null);
		CTestLevel.Smash(game, "DozerBucket", frame, true);
		Kill(game, frame);
		Assert.Equal(iCars - 3, game.iLeftCar);

		// Taxi: hung on the crane, its body swings about the world z axis from 5 above it; one
		// that nothing has hit yet is crushed by the press.
		GameObject hung = CTestLevel.Hang(game, "car_taxi");
		HingeJoint swing = CTestLevel.Child(hung, "_Body").GetComponent<HingeJoint>();
		Assert.True(Vector3.Distance(new Vector3(0, 5, 0), swing.anchor) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 1), swing.transform.rotation * swing.axis) < 0.01f);
		GameObject crushed = CTestLevel.Spawn(game, "car_taxi", new Vector3(0, 0, 0));
		GameObject press = GameObject.Find("Press");
		press.SendMessage("OnCollisionEnter", CTestLevel.Hit(press, CTestLevel.Child(crushed, "_Body")));
		CTestLevel.Run(0.1f);
		Assert.Equal(iCars - 4, game.iLeftCar);

		// Flying, a taxi takes its own damage (1) from what it hits. A body hit shows the damaged
		// body and sheds the doors; the next one breaks the car. As the last car it ends the
		// level, with its score counted.
		GameObject taxi = CTestLevel.Spawn(game, "car_taxi", new Vector3(0, 0, 0));
		CItemCar cab = taxi.GetComponent<CItemCar>();
		game.flyItem = cab;
		GameObject body = CTestLevel.Child(taxi, "_Body");
		body.SendMessage("OnCollisionEnter", CTestLevel.Hit(body, CTestLevel.Spawn(game, "car_part_axis", new Vector3(0, 0, 0))));
		CTestLevel.Run(0.1f);
		Assert.Equal(14f, (float)CTestLevel.Get(cab, "fHp"));
		GameObject door = CTestLevel.Child(taxi, "_DoorBackLeft");
		CTestLevel.Smash(game, "DozerBucket", body, false);
		CTestLevel.Run(0.1f);
		Assert.True(CTestLevel.Child(taxi, "Body_dmg2").active);
		Assert.False(CTestLevel.Child(taxi, "Body").active);
		Assert.Null(CTestLevel.Child(taxi, "_DoorBackLeft"));
		Assert.NotNull(door.GetComponent<CItem>());
		game.iLeftCar = 1;
		int iScore = CTestLevel.Player.currentLevel.iLevelScore;
		Kill(game, body);
		Assert.False(taxi.active);
		Assert.Equal(0, game.iLeftCar);
		Assert.True((bool)CTestLevel.Get(game, "bLevelEnd"));
		Assert.Equal(iScore + 1020, CTestLevel.Player.currentLevel.iLevelScore);
	}

	[Fact]
	public void PoliceHoodThatCameOffNoLongerPassesHitsToTheCar()
	{
		CTestLevel.Clean();
		PolicePrefab();
		CGame game = CTestLevel.OpenGame(5);
		GameObject car = CTestLevel.Spawn(game, "car_policia", new Vector3(0, 0, 0));
		GameObject cover = CTestLevel.Child(car, "CoverHood_dmg0");

		// A dropped engine (stone on metal) spends the hood's hit points; the hood comes off.
		CTestLevel.Smash(game, "car_part_motorengine", cover, true);
		CTestLevel.Run(0.1f);
		Assert.Null(CTestLevel.Child(car, "Hood"));

		// The press then crushes the loose hood: the car must not take it.
		int iCars = game.iLeftCar;
		GameObject press = GameObject.Find("Press");
		press.SendMessage("OnCollisionEnter", CTestLevel.Hit(press, cover));
		CTestLevel.Run(0.1f);
		Assert.Equal(iCars, game.iLeftCar);
		Assert.True(car.active);
	}
}
