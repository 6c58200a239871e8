/*
 * Builds a breakable car from named child models and runs its damage, physics and crane behaviour.
 * Init sorts the children into three-variant arrays per part and wraps each part in a pivot object
 * with colliders. Doors and covers hang on the body through hinges, and every pivot gets a
 * CItemCarItem that forwards hits back here. Hits are only queued; Update applies the newest one
 * to the body, front and rear hit points, swaps the shown variants, and counts down a timer that
 * freezes the parts. ConnectToCrane, TouchControl and Drop switch between hanging, frozen and
 * falling.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class CItemCar : CItemBase
{
	/// <summary>
	/// Hit points of the body, front and rear sections. All start at config.hp, and SetModelByHp
	/// maps each to a variant level from 0 to 2.
	/// </summary>
	float fHp;
	float fHpHood;
	float fHpTrunk;
	/// <summary>
	/// Seconds left before ProcessPhysic freezes every part; it counts down only while
	/// bPhysicProcess is true.
	/// </summary>
	public float fPhysicStopTime;

	public bool bPhysicProcess = true;
	/// <summary>
	/// When set, the next hit on another item deals config.damage_max instead of config.damage.
	/// Drop sets it from its argument, and that first hit clears it.
	/// </summary>
	bool bPowerDamage = true;

	/// <summary>
	/// Source of the last applied hit; another hit from the same source is ignored until a
	/// different source hits.
	/// </summary>
	CItemBase itemLastDamage;
	
	/// <summary>
	/// Currently shown body variant, returned by GetCenterObject for effect and position lookups.
	/// </summary>
	GameObject goCenter;

	/// <summary>
	/// Each part array holds the intact model at index 0 and the _dmg1 and _dmg2 models at 1 and 2;
	/// DamageArray keeps exactly one of them active.
	/// </summary>
	GameObject[] oBody;
	GameObject[] oBumperForward;
	GameObject[] oBumperBack;

	GameObject[] oHood;
	GameObject[] oTrunk;

	GameObject[] oCoverHood;
	GameObject[] oCoverTrunk;

	GameObject[] oWheelForward;
	GameObject[] oWheelBack;

	GameObject[] oDoorForwardLeft;
	GameObject[] oDoorForwardRight;
	GameObject[] oDoorBackLeft;
	GameObject[] oDoorBackRight;

	/// <summary>
	/// Pivot objects built in Init; each holds the variants of one part and is what IsBody, IsHood
	/// and IsTrunk compare against.
	/// </summary>
	GameObject goBody;

	GameObject goHood;
	GameObject goTrunk;

	GameObject goBumperForward;
	GameObject goBumperBack;

	GameObject goWheelForward;
	GameObject goWheelBack;

	GameObject goCoverHood;
	GameObject goCoverTrunk;
	
	GameObject goDoorForwardLeft;
	GameObject goDoorForwardRight;
	GameObject goDoorBackLeft;
	GameObject goDoorBackRight;
	
	/// <summary>
	/// Let each section's damage effect play only once.
	/// </summary>
	bool bPlayDamageBody;
	bool bPlayDamageB;
	bool bPlayDamageF;

	/// <summary>
	/// Every pivot registered by SetupPhysic, body included; the freeze and wake loops walk this
	/// list and skip entries without a rigidbody.
	/// </summary>
	List<GameObject> physicObjects = new List<GameObject>();

	public bool bConnected = false;
	/// <summary>
	/// First object touched while on the crane; touching a second, different object loses the
	/// level.
	/// </summary>
	GameObject goLastConnectDamage = null;

	/// <summary>
	/// The tremor and the contact sound each play only on the first hit as the flying item.
	/// </summary>
	bool bFirstDamage = true;
	bool bFirstContact = true;
	/// <summary>
	/// Children are sorted by exact name; the root is renamed "car" first so it lands in the empty
	/// case instead of the log. The body pivot is built first because it owns the rigidbody that
	/// hood, trunk and wheels are parented to and that every hinge connects to. DamageArray touches
	/// all three slots, so each part needs all three variants for the closing DamageX(0) calls,
	/// which show only the intact models.
	/// </summary>
	public override bool Init(CItemConfig _config)
	{
		fPhysicStopTime = _config.fPhysicDropTime;
		fHp = _config.hp;
		fHpHood = _config.hp;
		fHpTrunk = _config.hp;
		config = _config;
		// Material id used by the damage multiplier lookup in _OnDamage.
		idMaterial = game.material.GetIDByName(config.sPhysicMaterial);

		oBody = new GameObject[3];
		oBumperForward = new GameObject[3];
		oBumperBack = new GameObject[3];
		oHood = new GameObject[3];
		oTrunk = new GameObject[3];
		oCoverHood = new GameObject[3];
		oCoverTrunk = new GameObject[3];
		oWheelForward = new GameObject[3];
		oWheelBack = new GameObject[3];
		oDoorForwardLeft = new GameObject[3];
		oDoorForwardRight = new GameObject[3];
		oDoorBackLeft = new GameObject[3];
		oDoorBackRight = new GameObject[3];

		name = "car";

		Transform[] listRoot = this.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform t in listRoot)
		{
			GameObject root = t.gameObject;

			if (root == null) { continue; }

			switch (root.name)
			{
				case "car":

					break;

				case "Body":
					oBody[0] = root;
					break;
				case "Body_dmg1":
					oBody[1] = root;
					break;
				case "Body_dmg2":
					oBody[2] = root;
					break;
				case "Body_dmg3":
					// _dmg3 models go into no array; they are hidden here and stay hidden.
					root.active = false;
					break;

				case "BumperForward":
					oBumperForward[0] = root;
					break;
				case "BumperForward_dmg1":
					oBumperForward[1] = root;
					break;
				case "BumperForward_dmg2":
					oBumperForward[2] = root;
					break;
				case "BumperBack":
					oBumperBack[0] = root;
					break;
				case "BumperBack_dmg1":
					oBumperBack[1] = root;
					break;
				case "BumperBack_dmg2":
					oBumperBack[2] = root;
					break;

				case "Hood":
					oHood[0] = root;
					break;
				case "Hood_dmg1":
					oHood[1] = root;
					break;
				case "Hood_dmg2":
					oHood[2] = root;
					break;
				case "Hood_dmg3":
					root.active = false;
					break;

				case "Trunk":
					oTrunk[0] = root;
					break;
				case "Trunk_dmg1":
					oTrunk[1] = root;
					break;
				case "Trunk_dmg2":
					oTrunk[2] = root;
					break;
				case "Trunk_dmg3":
					root.active = false;
					break;

				case "CoverHood":
					oCoverHood[0] = root;
					break;
				case "CoverHood_dmg1":
					oCoverHood[1] = root;
					break;
				case "CoverHood_dmg2":
					oCoverHood[2] = root;
					break;
				
				case "CoverTrunk":
					oCoverTrunk[0] = root;
					break;
				case "CoverTrunk_dmg1":
					oCoverTrunk[1] = root;
					break;
				case "CoverTrunk_dmg2":
					oCoverTrunk[2] = root;
					break;

				case "WheelForward":
					oWheelForward[0] = root;
					break;
				case "WheelForward_dmg1":
					oWheelForward[1] = root;
					break;
				case "WheelForward_dmg2":
					oWheelForward[2] = root;
					break;
				case "WheelBack":
					oWheelBack[0] = root;
					break;
				case "WheelBack_dmg1":
					oWheelBack[1] = root;
					break;
				case "WheelBack_dmg2":
					oWheelBack[2] = root;
					break;

				case "DoorForwardLeft":
					oDoorForwardLeft[0] = root;
					break;
				case "DoorForwardLeft_dmg1":
					oDoorForwardLeft[1] = root;
					break;
				case "DoorForwardLeft_dmg2":
					oDoorForwardLeft[2] = root;
					break;

				case "DoorForwardRight":
					oDoorForwardRight[0] = root;
					break;
				case "DoorForwardRight_dmg1":
					oDoorForwardRight[1] = root;
					break;
				case "DoorForwardRight_dmg2":
					oDoorForwardRight[2] = root;
					break;

				case "DoorBackLeft":
					oDoorBackLeft[0] = root;
					break;
				case "DoorBackLeft_dmg1":
					oDoorBackLeft[1] = root;
					break;
				case "DoorBackLeft_dmg2":
					oDoorBackLeft[2] = root;
					break;

				case "DoorBackRight":
					oDoorBackRight[0] = root;
					break;
				case "DoorBackRight_dmg1":
					oDoorBackRight[1] = root;
					break;
				case "DoorBackRight_dmg2":
					oDoorBackRight[2] = root;
					break;

				default:
					Debug.Log("invalid name: " + root.name);
				break;
			}
		}

		// The material goes on every child but the root; if it is missing, the log fires and null
		// is still assigned.
		Material mat = Resources.Load(config.sMatrial) as Material;
		if (mat == null)
		{
			print("material " + config.sMatrial + " dont found");
		}
		for (int i = 0; i < listRoot.Length; i++)
		{
			GameObject root = listRoot[i].gameObject;
			if (root == gameObject)
			{
				continue;
			}
			root.renderer.material = mat;
		}
		// Only the body pivot gets a rigidbody with the config mass; hood, trunk and bumpers have
		// none, so their colliders act as part of the body.
		goBody = SetupStaticItem("_Body", gameObject, oBody);
		Rigidbody bodyr = goBody.AddComponent<Rigidbody>();
		bodyr.useGravity = true;
		bodyr.mass = config.mass;

		goHood = SetupStaticItem("_Hood", goBody, oHood);
		goBumperForward = SetupStaticItem("_BumperForward", goHood, oBumperForward);
		
		goTrunk = SetupStaticItem("_Trunk", goBody, oTrunk);
		goBumperBack = SetupStaticItem("_BumperBack", goTrunk, oBumperBack);

		goWheelForward = SetupWheelItem("_WheelForward", goBody, oWheelForward);
		goWheelBack = SetupWheelItem("_WheelBack", goBody, oWheelBack);

		// Doors and covers are parented to the car root, not the body, and hang on the body
		// through hinges; the three numbers are the hinge anchor in the pivot's local space.
		goDoorBackLeft = SetupDoorItem("_DoorBackLeft",oDoorBackLeft,true,-33,0,0);
		goDoorForwardLeft = SetupDoorItem("_DoorForwardLeft", oDoorForwardLeft, true, -33, 0, 44);

		goDoorBackRight = SetupDoorItem("_DoorBackRight", oDoorBackRight, false, 33, 0, 0);
		goDoorForwardRight = SetupDoorItem("_DoorForwardRight", oDoorForwardRight, false, 33, 0, 44);
		
		goCoverTrunk = SetupHoodItem("_CoverTrunk", oCoverTrunk, true, 0, 11.2f, -53);
		goCoverHood = SetupHoodItem("_CoverHood", oCoverHood, false, 0, 11.2f, 54);

		DamageBody(0);
		DamageHood(0);
		DamageTrunk(0);

		transform.eulerAngles = new Vector3(0, 90, 0);

		return true;
	}

	/// <summary>
	/// Makes a cover pivot at the car's position that swings about its local x axis, 0 to 90
	/// degrees when bLeft is true and -90 to 0 otherwise. It returns null when the prefPoint prefab
	/// is missing. Each variant's box collider is fitted by Unity to the mesh, then shrunk: a 10 x
	/// 4 x 20 fit becomes 8.7 x 2.8 x 17.4.
	/// </summary>
	GameObject SetupHoodItem(string _name, GameObject[] _a, bool bLeft,float _ax,float _ay,float _az)
	{
		GameObject pref = Resources.Load("prefPoint") as GameObject;

		if (pref == null)
		{
			print("prefPoint dot found");
			return null;
		}

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		GameObject obj = Instantiate(pref, pos, rot) as GameObject;
		obj.transform.parent = gameObject.transform;
		obj.name = _name;

		JointLimits limit = new JointLimits();
		if (bLeft)
		{
			limit.min = 0;
			limit.max = 90;
		}
		else
		{
			limit.min = -90;
			limit.max = 0;
		}

		Vector3 axis = new Vector3(1, 0, 0);
		Vector3 anchor = new Vector3(_ax, _ay, _az);

		Rigidbody rb = obj.AddComponent<Rigidbody>();
		rb.mass = 1;
		rb.useGravity = true;

		HingeJoint hj = obj.AddComponent<HingeJoint>();
		// Needs goBody built first, since the hinge takes its rigidbody.
		hj.connectedBody = goBody.rigidbody;
		hj.axis = axis;
		hj.limits = limit;
		hj.useLimits = true;
		hj.anchor = anchor;


		for (int i = 0; i < _a.Length; i++)
		{
			GameObject go = _a[i];
			go.active = i == 0;

			go.transform.parent = obj.transform;


			BoxCollider bc =	go.AddComponent<BoxCollider>();
			Vector3 size;
			size.x = bc.size.x * 0.87f;
			size.y = bc.size.y * 0.70f;
			size.z = bc.size.z * 0.87f;
			bc.size = size;
			
			
		}


		SetupPhysic(obj);

		return obj;
	}

	/// <summary>
	/// Tags a pivot so hits on it reach this car through CItemCarItem, and registers it for the
	/// freeze and wake loops.
	/// </summary>
	void SetupPhysic(GameObject _go)
	{
		CItemCarItem cci = _go.AddComponent<CItemCarItem>();
		cci.car = this;

		physicObjects.Add(_go);
	}

	

	/// <summary>
	/// Same as SetupHoodItem, but the hinge turns about local y and the pivot weighs 10. Colliders
	/// shrink harder across the width: 4 x 10 x 20 becomes 2 x 7 x 14.
	/// </summary>
	GameObject SetupDoorItem(string _name, GameObject[] _a, bool bLeft, float _ax, float _ay, float _az)
	{
		GameObject pref = Resources.Load("prefPoint") as GameObject;

		if (pref == null)
		{
			print("prefPoint dot found");
			return null;
		}

		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		GameObject obj = Instantiate(pref, pos, rot) as GameObject;
		obj.transform.parent = gameObject.transform;
		obj.name = _name;

		JointLimits limit = new JointLimits();
		if (bLeft)
		{
			limit.min = 0;
			limit.max = 90;
		}
		else
		{
			limit.min = -90;
			limit.max = 0;
		}
		

		Vector3 axis = new Vector3(0, 1, 0);
		Vector3 anchor = new Vector3(_ax, _ay, _az);
		
		Rigidbody rb = obj.AddComponent<Rigidbody>();
		rb.mass = 10;
		rb.useGravity = true;
		
		HingeJoint hj = obj.AddComponent<HingeJoint>();
		hj.connectedBody = goBody.rigidbody;
		hj.axis = axis;
		hj.limits = limit;
		hj.useLimits = true;
		hj.anchor = anchor;
		
		
		for (int i = 0; i < _a.Length; i++)
		{
			GameObject go = _a[i];
			go.active = i == 0;

			go.transform.parent = obj.transform;
			
			BoxCollider bc = go.AddComponent<BoxCollider>();
			Vector3 size;
			size.x = bc.size.x * 0.5f;
			size.y = bc.size.y * 0.70f;
			size.z = bc.size.z * 0.70f;
			bc.size = size;
		}
		
		SetupPhysic(obj);

		return obj;
	}

	
	/// <summary>
	/// Builds one pivot for both wheels of an axle under _parent, with no rigidbody or hinge of its
	/// own. Missing variants are logged and skipped. Each variant gets a capsule lying along its
	/// local x axis (direction 0).
	/// </summary>
	GameObject SetupWheelItem(string _name,GameObject _parent ,GameObject[] _a)
	{
		GameObject pref = Resources.Load("prefPoint") as GameObject;

		if (pref == null)
		{
			print("prefPoint dot found");
			return null;
		}

		Vector3 pos = new Vector3(0,0,0);
		Quaternion rot = Quaternion.identity;
		GameObject obj = Instantiate(pref, pos, rot) as GameObject;
		obj.transform.parent = _parent.transform;
		obj.name = _name;
		
		for (int i = 0; i < _a.Length; i++)
		{
			if (_a[i] == null)
			{
				print("a[" + i + "] = null");
			}

			GameObject go = _a[i];
			if (go == null)
			{
				print("dont found = " + _name + " (" + i + ") ");
				continue;
			}

			go.active = i == 0;
			
			go.transform.parent = obj.transform;

			CapsuleCollider cc =	go.AddComponent<CapsuleCollider>();
			cc.radius = 0.8f;
			cc.height = 5.7f;
			cc.direction = 0;
			
		}
		
		SetupPhysic(obj);
		
		return obj;
	}

	/// <summary>
	/// Builds a plain pivot under _parent holding the variants, each with a default box collider.
	/// Missing variants are logged and skipped, and only index 0 starts active.
	/// </summary>
	GameObject SetupStaticItem(string _name, GameObject _parent, GameObject[] _a)
	{
		GameObject pref = Resources.Load("prefPoint") as GameObject;

		if (pref == null)
		{
			print("prefPoint dot found");
			return null;
		}

		Vector3 pos = new Vector3(0, 0, 0);
		Quaternion rot = Quaternion.identity;
		GameObject obj = Instantiate(pref, pos, rot) as GameObject;
		obj.transform.parent = _parent.transform;
		obj.name = _name;
		

		for (int i = 0; i < _a.Length; i++)
		{
			if (_a[i] == null)
			{
				print("a[" + i + "] = null");
			}
			
			GameObject go = _a[i];
			if (go == null)
			{
				 print("dont found = " + _name + " (" + i + ") ");
				 continue;
			}

			go.active = i == 0;
			
			go.transform.parent = obj.transform;

			BoxCollider bc = go.AddComponent<BoxCollider>();
		}

		SetupPhysic(obj);

		return obj;
	}
	
	
	/// <summary>
	/// Sets the inherited kill flag and hides the whole car at once.
	/// </summary>
	public override void Release()
	{
		bNeedKill = true;

		gameObject.active = false;
	}

	/// <summary>
	/// Shows only the variant at iLevel; a level outside 0 to 2 hides all three. A null slot throws
	/// here.
	/// </summary>
	void DamageArray(int iLevel,GameObject[] _a)
	{
		for (int i = 0; i < _a.Length; i++)
		{
			GameObject go = _a[i];
			go.active = (i == iLevel);
		}
	}



	/// <summary>
	/// Body and both axles always share one level. Level 2 breaks the doors off once, and after
	/// that the loose doors keep their last variant. goCenter follows the shown body variant, so
	/// GetCenterObject moves with damage.
	/// </summary>
	void DamageBody(int iLevel)
	{
		DamageArray(iLevel, oBody);
		DamageArray(iLevel, oWheelBack);
		DamageArray(iLevel, oWheelForward);

		if (iLevel > 0 && bPlayDamageBody == false)
		{
			game.PlayFx("FX/taxiBody",oBody[0].transform.position, oBody[0].transform.rotation);
			bPlayDamageBody = true;
		}

		if (iLevel > 1)
		{
			BreakDoor();
		}

		if (bDoorBreaked == false)
		{
			DamageArray(iLevel, oDoorBackLeft);
			DamageArray(iLevel, oDoorBackRight);
			DamageArray(iLevel, oDoorForwardLeft);
			DamageArray(iLevel, oDoorForwardRight);
		}
		
		goCenter = oBody[iLevel];
	}

	/// <summary>
	/// Hood, front bumper and hood cover switch together; the effect plays the first time the level
	/// rises above 0.
	/// </summary>
	void DamageHood(int iLevel)
	{
		if (iLevel > 0 && bPlayDamageF == false)
		{
			bPlayDamageF = true;
			game.PlayFx("FX/taxiF",oHood[0].transform.position, oHood[0].transform.rotation);
		}
		DamageArray(iLevel, oHood);
		DamageArray(iLevel, oBumperForward);
		DamageArray(iLevel, oCoverHood);

	}

	/// <summary>
	/// Rear counterpart of DamageHood, for trunk, back bumper and trunk cover.
	/// </summary>
	void DamageTrunk(int iLevel)
	{

		if (iLevel > 0 && bPlayDamageB == false)
		{
			bPlayDamageB = true;
			game.PlayFx("FX/taxiB",oTrunk[0].transform.position, oTrunk[0].transform.rotation);
		}

		DamageArray(iLevel, oTrunk);
		DamageArray(iLevel, oBumperBack);
		DamageArray(iLevel, oCoverTrunk);

	}

	/// <summary>
	/// Stops the freeze timer while hanging, so ProcessPhysic leaves the rigidbodies alone; CanSink
	/// also reports false while bConnected is set.
	/// </summary>
	public override void ConnectToCrane(GameObject goCrane)
	{
		bConnected = true;
		bPhysicProcess = false;

		// Swings the body on the crane up to 15 degrees either way around the world z axis.
		HingeJoint hj = goBody.AddComponent<HingeJoint>();
		hj.useLimits = true;

		JointLimits jl = new JointLimits();
		jl.min = -15;
		jl.minBounce = 0;
		jl.max = 15;
		jl.maxBounce = 0;

		hj.limits = jl;
		// HingeJoint reads axis and anchor in the body's local space, so the world z axis and the
		// point 5 units above the body are turned into it.
		hj.axis = goBody.transform.InverseTransformDirection(new Vector3(0,0,1));

		Vector3 anchor = new Vector3(0, 5, 0);
		anchor = goBody.transform.InverseTransformDirection(anchor);
		hj.anchor = anchor;

		hj.connectedBody = goCrane.rigidbody;
	}
	/// <summary>
	/// Takes the car off the crane and freezes every part, the body too, since it is in
	/// physicObjects. GetComponent finds the crane hinge because the door and cover hinges sit on
	/// their own pivots, not on the body.
	/// </summary>
	public override void TouchControl()
	{
		bConnected = false;
		bPhysicProcess = false;

		HingeJoint hj = goBody.GetComponent<HingeJoint>();
		if (hj)
		{
			Destroy(hj);
		}

		foreach (GameObject go in physicObjects)
		{
			if (go.rigidbody == null) { continue; }
			go.rigidbody.isKinematic = true;
		}
	}

	/// <summary>
	/// Unfreezes all parts and resumes the freeze countdown from whatever fPhysicStopTime holds.
	/// With bFullPower, the body is pushed down by config.force along world y.
	/// </summary>
	public override void Drop(bool bFullPower)
	{
		bConnected = false;

		bPowerDamage = bFullPower;
		
		bPhysicProcess = true;
		
		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;
		
		foreach (GameObject go in physicObjects)
		{
			if (go.rigidbody == null) { continue; }
			
			go.rigidbody.isKinematic = false;
			go.rigidbody.useGravity = true;
		}

		if (bFullPower)
		{
			goBody.rigidbody.AddForce(0, -config.force, 0);
		}
	}
	
	public override GameObject GetCenterObject()
	{
		return goCenter;
	}

	/// <summary>
	/// Applies only the newest hit queued since the last frame and drops the rest: hits of 5, 12
	/// and 3 in one frame apply just the 3.
	/// </summary>
	void ProcessDamage()
	{
		if (damages.Count == 0)
		{
			return;
		}

		CCarDamage last = null;
		foreach (CCarDamage cd in damages)
		{
			last = cd;
		}

		if (last != null)
		{
			_OnDamage(last.fDamage, last._from, last._to);
		}
		damages.Clear();
	}
	/// <summary>
	/// With config.hp at -1, all damage is ignored. A hit from another item is scaled by the
	/// material table for the two materials; self damage is not scaled. A null source hurts all
	/// three sections. Otherwise the section is picked by which pivot _to is. Front and rear points
	/// stop at 0; body points can go negative.
	/// </summary>
	void _OnDamage(float fDamage, CItemBase _from, GameObject _to)
	{
		if (config.hp == -1)
		{
			return;
		}

		// Self damage from _Collision uses this as its source, so it is applied again only after
		// some other source has hit in between.
		if (null != _from && _from == itemLastDamage) { return; }

		if (null != _from && _from != this)
		{
			fDamage *= game.material.GetDamage(_from.idMaterial, idMaterial);
		}


		itemLastDamage = _from;
		
		if (_from == null)
		{
			fHp -= fDamage;
			fHpHood -= fDamage;
			fHpTrunk -= fDamage;


			if (fDamage > 0)
			{
				CGame.me.PlayDamage((int)fDamage, GetCenterObject().transform.position);
			}
		}
		if (IsBody(_to))
		{
			fHp -= fDamage;
			if (fDamage > 0)
			{
				CGame.me.PlayDamage((int)fDamage, GetCenterObject().transform.position);
			}
		}
		else if (IsHood(_to))
		{
			fHpHood -= fDamage;
			
			if (fHpHood < 0)
			{
				fHpHood = 0;
			}
		}
		else if (IsTrunk(_to))
		{
			fHpTrunk -= fDamage;
			
			if (fHpTrunk < 0)
			{
				fHpTrunk = 0;
			}
		}

		// The break itself happens on the next Update, because ProcessBreak runs before
		// ProcessDamage.
		if (fHp <= 0)
		{
			bNeedBreak = true;
		} else
		{
			SetModelByHp();
		}
	}

	List<CCarDamage> damages = new List<CCarDamage>();
	/// <summary>
	/// Only queues the hit for ProcessDamage, so calls from collision callbacks never change points
	/// or models directly.
	/// </summary>
	public override void OnDamage(float fDamage,CItemBase _from,GameObject _to,Collider _toco)
	{
		if (config.hp == -1)
		{
			return;
		}
		CCarDamage cd = new CCarDamage();
		cd.fDamage = fDamage;
		cd._from = _from;
		cd._to = _to;

		damages.Add(cd);
	}

	/// <summary>
	/// Turns each section's share of config.hp into a level: 3 minus (int)(share * 3), clamped to
	/// 0..2. With hp 100: 100 gives 0, 70 gives 3 - 2 = 1, 50 gives 3 - 1 = 2, and 20 gives 3 - 0 =
	/// 3, clamped to 2. So a body below two thirds of its points shows level 2 and loses its doors.
	/// </summary>
	void SetModelByHp()
	{
		float fNormHp = fHp / config.hp;

		int level = (int)(fNormHp * 3);

		level = (3 - level);
		
		if (level < 0) { level = 0; }
		if (level >= 3) { level = 2; }
		
		DamageBody(level);

		fNormHp = fHpTrunk / config.hp;
		level = (int)(fNormHp * 3);
		level = (3 - level);
		if (level < 0) { level = 0; }
		if (level >= 3) { level = 2; }
		DamageTrunk(level);

		fNormHp = fHpHood / config.hp;
		level = (int)(fNormHp * 3);
		level = (3 - level);
		if (level < 0) { level = 0; }
		if (level >= 3) { level = 2; }
		DamageHood(level);
	}








	/// <summary>
	/// On the crane, the two back planes are ignored and touching the same object again does
	/// nothing. Touching object A, then A again, then B loses the level on B. Off the crane, only
	/// the current flying car reacts, and contacts with its own pivots are skipped.
	/// </summary>
	public void _Collision(Collision _ci)
	{
		if (bConnected)
		{
			if (_ci.gameObject.name == "Plane_back" || _ci.gameObject.name == "Plane_backk")
			{
				return;
			}

			if (goLastConnectDamage == _ci.gameObject) { return; }
			
			game.PlayFxMagnet();
			
			if (goLastConnectDamage == null)
			{
				goLastConnectDamage = _ci.gameObject;
			}
			else
			{
				game.LevelLost();
			}
			return;
		}
	
		if (this != game.flyItem)
		{
			return;
		}

		foreach (GameObject go in physicObjects)
		{
			if (go == _ci.gameObject) { return; }
		}

		if (bFirstContact)
		{
			bFirstContact = false;
			PlaySoundContact(_ci.contacts[0].point);
		}

		if (bFirstDamage)
		{
			CGame.me.Tremor();
			bFirstDamage = false;
		}

		// The struck item gets damage_max on the first hit after a full-power Drop and
		// config.damage after that, and its physics is woken. The car then queues
		// config.damage_self on its own body.
		CItemBase cb = _ci.gameObject.GetComponent<CItemBase>();

		if (cb != null)
		{
			if (bPowerDamage)
			{
				cb.OnDamage(config.damage_max, this, _ci.gameObject, _ci.contacts[0].otherCollider);
				bPowerDamage = false;
			}
			else
			{
				cb.OnDamage(config.damage, this, _ci.gameObject, _ci.contacts[0].otherCollider);
			}
			cb.PhysicRestart();
		}

		OnDamage(config.damage_self, this, goBody,null);
	}

	void OnCollisionEnter(Collision _ci)
	{
		_Collision(_ci);
	}



	/// <summary>
	/// Order matters: a break flagged by this frame's damage is handled next frame, and damage is
	/// applied before the freeze timer runs.
	/// </summary>
	void Update()
	{
		ProcessBreak();
		ProcessDamage();
		ProcessPhysic();
	}

	/// <summary>
	/// Counts down with Time.smoothDeltaTime. With 3 s left, the parts turn kinematic about 3 s
	/// later and stay so until PhysicRestart or Drop wakes them.
	/// </summary>
	void ProcessPhysic()
	{
		if (bPhysicProcess == false)
		{
			return;
		}
		fPhysicStopTime -= Time.smoothDeltaTime;

		if (fPhysicStopTime <= 0)
		{
			foreach (GameObject go in physicObjects)
			{
				if (go.rigidbody == null) { continue; }

				go.rigidbody.isKinematic = true;
			}
			
			bPhysicProcess = false;
		}
	}

	/// <summary>
	/// Wakes a car that still has points, or has hp -1, unless config.bRestartPhysicOnDie is set.
	/// The timer is only raised, never cut: 0.5 s left with a restart time of 2 becomes 2 and wakes
	/// the parts, while 3 s left changes nothing.
	/// </summary>
	public override void PhysicRestart()
	{
		if (config.bRestartPhysicOnDie)
		{
			return;
		}

		if (fHp > 0 || config.hp == -1)
		{
			if (fPhysicStopTime < config.fPhysicRestartTime)
			{
				fPhysicStopTime = config.fPhysicRestartTime;
				bPhysicProcess = true;
				

				foreach (GameObject go in physicObjects)
				{
					if (go.rigidbody == null) { continue; }
				
					go.rigidbody.isKinematic = false;
					go.rigidbody.useGravity = true;
				}
			}
		}
	}
	
	bool bNeedBreak;

	/// <summary>
	/// Runs while bNeedBreak, set in _OnDamage once body points reach 0, is true.
	/// </summary>
	void ProcessBreak()
	{
		if (bNeedBreak)
		{
			game.BreakItem(this);
			BreakCar();
		}
	}

	bool bDoorBreaked;
	public bool IsBody(GameObject go)
	{
		if (goBody == go) { return true; }
		return false;
	}
	/// <summary>
	/// Front section for damage: the hood cover, hood and front bumper pivots.
	/// </summary>
	public bool IsHood(GameObject go)
	{
		if (goCoverHood == go) { return true; }
		if (goHood == go) { return true; }
		if (goBumperForward == go) { return true; }
		
		return false;
	}
	public bool IsTrunk(GameObject go)
	{
		if (goTrunk == go) { return true; }
		if (goBumperBack == go) { return true; }
		if (goCoverTrunk == go) { return true; }
		return false;
	}


	/// <summary>
	/// Frees the covers, bumpers and wheels and hands them to the game. It then wakes physics in a
	/// zone 100 units either side of the centre on x, at its height.
	/// </summary>
	void BreakCar()
	{
		PlaySoundDestroy(transform.position);
		DestroyCarItem(goCoverHood);
		DestroyCarItem(goCoverTrunk);
		
		DestroyCarItem(goBumperForward);
		DestroyCarItem(goBumperBack);

		DestroyCarItem(goWheelBack);
		DestroyCarItem(goWheelForward);
		
		
		game.PushCarObject(goCoverHood);
		game.PushCarObject(goCoverTrunk);
		
		game.PushCarObject(goBumperForward);
		game.PushCarObject(goBumperBack);
		
		game.PushCarObject(goWheelBack);
		game.PushCarObject(goWheelForward);

		game.PhysicZoneRestart(GetCenterObject().transform.position.x - 100,GetCenterObject().transform.position.x + 100, GetCenterObject().transform.position.y);
		CGame.me.OnKillCar();
	}

	/// <summary>
	/// The flag makes it run once; doors are freed and handed over like the parts in BreakCar.
	/// </summary>
	void BreakDoor()
	{
		if (bDoorBreaked) { return; }
		bDoorBreaked = true;

		DestroyCarItem(goDoorForwardLeft);
		DestroyCarItem(goDoorForwardRight);
		DestroyCarItem(goDoorBackLeft);
		DestroyCarItem(goDoorBackRight);

		game.PushCarObject(goDoorForwardLeft);
		game.PushCarObject(goDoorForwardRight);
		game.PushCarObject(goDoorBackLeft);
		game.PushCarObject(goDoorBackRight);
	}

	/// <summary>
	/// Removes the hinge and unparents the pivot so it moves on its own. Every CItemCarItem under
	/// it is stripped, so its collisions and damage no longer reach this car.
	/// </summary>
	void DestroyCarItem(GameObject go)
	{
		Destroy(go.hingeJoint);
		CItemCarItem[] listRoot = go.GetComponentsInChildren<CItemCarItem>();

		go.transform.parent = null;

		foreach(CItemCarItem ci in listRoot)
		{
			Destroy(ci);
		}
	}

	/// <summary>
	/// True only when the freeze timer is not running and the car is off the crane.
	/// </summary>
	public override bool CanSink()
	{
		if (bPhysicProcess) { return false; }
		if (bConnected) { return false; }
		
		return true;
	}

	/// <summary>
	/// Called by CItemCarItem on each part contact; only the flying car plays the effect.
	/// </summary>
	public void PlayFxDust(Vector3 pos)
	{
		if (this != game.flyItem)
		{
			return;
		}
		CGame.me.PlayFx(config.sFxContact, pos);
	}
}

/// <summary>
/// One queued hit, filled by OnDamage and read by ProcessDamage.
/// </summary>
class CCarDamage
{
	public float fDamage;
	public CItemBase _from;
	public GameObject _to;
	public Vector3 point;
}
