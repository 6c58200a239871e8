/*
 * Models a breakable vehicle built from named child objects, where each damageable region holds
 * several mesh variants and only the variant for its current damage stage is shown. Init sorts the
 * children into per-region lists by name. OnDamage lowers either body or front health, and
 * UpdateBody/UpdateForward turn that health into a stage index. A region with no variant for that
 * stage gets a break flag, and the next Update detaches its pieces. When body health reaches zero,
 * every region is released and the object destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemTrunkHam : CItemBase 
{
	/// <summary>
	/// True while a hinge ties the body to the crane; it pauses the physics timer and switches
	/// _Collision to its crane rules.
	/// </summary>
	public bool	bConnected = false;
	/// <summary>
	/// Seconds left before ProcessPhysic freezes all rigidbodies; PhysicRestart only ever raises
	/// it.
	/// </summary>
	public float	fPhysicStopTime;
	/// <summary>
	/// The source of the last accepted damage; OnDamage ignores a new hit from this same source.
	/// </summary>
	CItemBase			itemLastDamage;

	public float fHp;
	/// <summary>
	/// Separate health for the front region, starting at half of config.hp; OnDamage keeps it at
	/// zero or above.
	/// </summary>
	public float fHpHood;
	float	fHpMaxHood;

	/// <summary>
	/// Set by Drop; makes the next damaging collision deal damage_max instead of damage, and is
	/// cleared after that hit.
	/// </summary>
	public bool	bPowerDamage = true;
	public bool	bPhysicProcess = true;

	/// <summary>
	/// Set once body health reaches zero; Update then runs BreakItems instead of normal processing.
	/// </summary>
	bool	bNeedbreakItems;
	GameObject goBody;
	GameObject goDoorFL;
	GameObject goDoorFR;
	GameObject goDoorBL;
	GameObject goDoorBR;
	GameObject goDoorBBL;
	GameObject goDoorBBR;
	GameObject goHood;

	/// <summary>
	/// Break flags, set when a region runs out of stage variants; ProcessBreaks acts on them each
	/// frame.
	/// </summary>
	bool bBreakWheelBL;
	bool bBreakWheelBR;
	bool bBreakWheelFL;
	bool bBreakWheelFR;
	bool bBreakDoorFL;
	bool bBreakDoorFR;
	bool bBreakDoorBL;
	bool bBreakDoorBR;
	bool bBreakDoorBBL;
	bool bBreakDoorBBR;
	bool bBreakHood;

	/// <summary>
	/// Every transform under this object, the root included, as collected in Init; used for
	/// ownership tests and rigidbody toggling.
	/// </summary>
	List<GameObject> listParts = new List<GameObject>();
	/// <summary>
	/// Stage variants per region, in child order; index N is the mesh shown at damage stage N.
	/// </summary>
	List<GameObject> listBody = new List<GameObject>();
	List<GameObject> listForward = new List<GameObject>();
	List<GameObject> listHood = new List<GameObject>();
	List<GameObject> listWheelFL = new List<GameObject>();
	List<GameObject> listWheelFR = new List<GameObject>();
	List<GameObject> listWheelBL = new List<GameObject>();
	List<GameObject> listWheelBR = new List<GameObject>();
	List<GameObject> listDoorFL = new List<GameObject>();
	List<GameObject> listDoorFR = new List<GameObject>();
	List<GameObject> listDoorBL = new List<GameObject>();
	List<GameObject> listDoorBR = new List<GameObject>();
	List<GameObject> listDoorBBL = new List<GameObject>();
	List<GameObject> listDoorBBR = new List<GameObject>();

	/// <summary>
	/// Makes only the first damaging collision call Tremor.
	/// </summary>
	bool bFirstDamage = true;
	/// <summary>
	/// The first object touched while on the crane; a contact with any other object afterwards
	/// loses the level.
	/// </summary>
	GameObject	goLastConnectDamage;
	public	int			iCurrentBodyStage;
	public	int			iCurrentForwardStage;

	void Update()
	{
		if(bNeedbreakItems)
			BreakItems();
		else
		{
			ProcessBreaks();
			ProcessPhysic();
		}
	}
	/// <summary>
	/// Releases one region. Inactive variants are destroyed, and the visible one loses its
	/// CItemHammerPart component, is unparented and is handed to game.PushCarObject. Unparenting
	/// keeps it alive when this object is later destroyed. The list is emptied, so later calls on
	/// it do nothing.
	/// </summary>
	void BreakItem(List<GameObject> list)
	{
		if(null==list)
			return;
		foreach(GameObject go in list)
		{
			if(go.active == false)
			{
				DestroyObject(go);
				continue;
			}
			CItemHammerPart item = go.GetComponent<CItemHammerPart>();
			Destroy(item);
			go.transform.parent = null;
			game.PushCarObject(go);
		}
		list.Clear();
		list = null;
	}
	void ProcessBreaks()
	{
		if(bBreakWheelBL)
			BreakItem(listWheelBL);
		if(bBreakWheelBR)
			BreakItem(listWheelBR);
		if(bBreakWheelFL)
			BreakItem(listWheelFL);
		if(bBreakWheelFR)
			BreakItem(listWheelFR);
		if(bBreakHood)
			BreakItem(listHood);
		// Doors also destroy their container object and drop the reference after their variants
		// are released.
		if(bBreakDoorFL)
		{
			BreakItem(listDoorFL);
			DestroyObject(goDoorFL);
			goDoorFL = null;
		}
		if(bBreakDoorFR)
		{
			BreakItem(listDoorFR);
			DestroyObject(goDoorFR);
			goDoorFR = null;
		}
		if(bBreakDoorBL)
		{
			BreakItem(listDoorBL);
			DestroyObject(goDoorBL);
			goDoorBL = null;
		}
		if(bBreakDoorBR)
		{
			BreakItem(listDoorBR);
			DestroyObject(goDoorBR);
			goDoorBR = null;
		}
		if(bBreakDoorBBL)
		{
			BreakItem(listDoorBBL);
			DestroyObject(goDoorBBL);
			goDoorBBL = null;
		}
		if(bBreakDoorBBR)
		{
			BreakItem(listDoorBBR);
			DestroyObject(goDoorBBR);
			goDoorBBR = null;
		}

	}
	void BreakItems()
	{
		// Forcing every flag lets ProcessBreaks release all regions in one pass. Front and body
		// lists have no flag, so they are released directly.
		bBreakWheelBL = true;
		bBreakWheelBR = true;
		bBreakWheelFL = true;
		bBreakWheelFR = true;
		bBreakDoorFL = true;
		bBreakDoorFR = true;
		bBreakDoorBL = true;
		bBreakDoorBR = true;
		bBreakDoorBBL = true;
		bBreakDoorBBR = true;
		bBreakHood = true;
		BreakItem(listForward);
		BreakItem(listBody);
		ProcessBreaks();
		// Restarts physics in a band 100 units either side of the body's x, at its y, so nearby
		// objects react to the wreck.
		game.PhysicZoneRestart(goBody.gameObject.transform.position.x-100,goBody.gameObject.transform.position.x+100,goBody.gameObject.transform.position.y);
		CGame.me.OnKillCar();
		DestroyObject(gameObject);
	}
	/// <summary>
	/// Shows only the element at index and hides the rest. It returns false, changing nothing, when
	/// index is past the end, including any index on an empty list; callers treat that as the
	/// region having no variant left.
	/// </summary>
	bool SetArrayActive(List<GameObject> list, int index)
	{
		if(null==list)
			return false;
		if(index>=list.Count)
			return false;
		int i = 0;
		foreach(GameObject go in list)
		{
			go.active=(i==index);
			i++;
		}

		return true;
	}

	/// <summary>
	/// Regions whose hits count against body health; IsForward lists the ones that hit front health
	/// instead.
	/// </summary>
	bool IsBody(GameObject go)
	{
		foreach(GameObject item in listBody)
			if(item == go)
				return true;
		foreach(GameObject item in listWheelBL)
			if(item == go)
				return true;
		foreach(GameObject item in listWheelBR)
			if(item == go)
				return true;

		foreach(GameObject item in listDoorFL)
			if(item == go)
				return true;
		foreach(GameObject item in listDoorFR)
			if(item == go)
				return true;
		foreach(GameObject item in listDoorBL)
			if(item == go)
				return true;
		foreach(GameObject item in listDoorBR)
			if(item == go)
				return true;

		foreach(GameObject item in listDoorBBL)
			if(item == go)
				return true;
		foreach(GameObject item in listDoorBBR)
			if(item == go)
				return true;
		return false;
	}

	bool IsForward(GameObject go)
	{
		foreach(GameObject item in listWheelFL)
			if(item == go)
				return true;
		foreach(GameObject item in listWheelFR)
			if(item == go)
				return true;

		foreach(GameObject item in listForward)
			if(item == go)
				return true;
		foreach(GameObject item in listHood)
			if(item == go)
				return true;
		return false;
	}

	public override bool Init(CItemConfig _config)
	{
		config = _config;

    	idMaterial = game.material.GetIDByName(config.sPhysicMaterial);
		fHp = config.hp;
		// Front health is half the body maximum, e.g. hp 100 gives 50.
		fHpMaxHood = config.hp/2;
		fHpHood = fHpMaxHood;

		name = "hammer";

		// GetComponentsInChildren includes this object's own transform, so listParts and IsMyPart
		// cover the root too.
		Transform[] childs = gameObject.GetComponentsInChildren<Transform>();

		foreach(Transform tr in childs)
		{
			GameObject go = tr.gameObject;
			if(null == go)
				continue;
			listParts.Add(go);

			// Each child is sorted by exact name; children with other names stay only in
			// listParts.
			switch(go.name)
			{
			case "Body"			:goBody = go;break;
			case "Hood"			:goHood = go;break;
			case "DoorBBL"		:goDoorBBL = go;break;
			case "DoorBBR"		:goDoorBBR = go;break;
			case "DoorBL"		:goDoorBL = go;break;
			case "DoorBR"		:goDoorBR = go;break;
			case "DoorFL"		:goDoorFL = go;break;
			case "DoorFR"		:goDoorFR = go;break;

			case "Body_demaje_1":
			case "Body_demaje_2":
			case "Body_demaje_3":
			case "Body_demaje_4":
				listBody.Add(go);
			break;

			case "Hood_Demaje_1":
			case "Hood_Demaje_2":
			case "Hood_Demaje_3":
			case "Hood_Demaje_4":
				listForward.Add(go);
			break;

			case "Wheel_Left_Back_demaj_1":
			case "Wheel_Left_Back_demaj_2":
			case "Wheel_Left_Back_demaj_3":
			
				listWheelBL.Add(go);
			break;

			case "Wheel_Left_Forvard_demaj_1":
			case "Wheel_Left_Forvard_demaj_2":
				listWheelFL.Add(go);
			break;

			case "Wheel_Riht_Back_demaj_1":
			case "Wheel_Riht_Back_demaj_2":
			case "Wheel_Riht_Back_demaj_3":
			case "Wheel_Riht_Back_demaj_4":
				
				listWheelBR.Add(go);

			break;


			case "Wheel_Riht_Forvard_demaj_1":
			case "Wheel_Riht_Forvard_demaj_2":
				
				listWheelFR.Add(go);
			break;

			case "CoverTrunkLeft_Demaje_1":
			case "CoverTrunkLeft_Demaje_2":
			case "CoverTrunkLeft_Demaje_3":
				listDoorBBL.Add(go);
			break;

			case "CoverTrunkRiht_Demaje_1":
			case "CoverTrunkRiht_Demaje_2":
				listDoorBBR.Add(go);
			break;

			case "DoorBackLeft_demaje_1":
			case "DoorBackLeft_demaje_2":
			case "DoorBackLeft_demaje_3":
				listDoorBL.Add(go);
			break;

			case "DoorBackRight_demaje_1":
			case "DoorBackRight_demaje_2":
				listDoorBR.Add(go);
			break;

			case "DoorForwardLeft_demaje_1":
			case "DoorForwardLeft_demaje_2":
				listDoorFL.Add(go);
				break;


			case "DoorForwardRight_demaje_1":
			case "DoorForwardRight_demaje_2":
			case "DoorForwardRight_demaje_3":
				listDoorFR.Add(go);
			break;

			case "CoverHood_Demaje_1":
			case "CoverHood_Demaje_2":
			case "CoverHood_Demaje_3":
				listHood.Add(go);
			break;


			}
		}

		// Start each region on its first, undamaged variant.
		SetArrayActive(listBody,0);
		SetArrayActive(listForward,0);
		SetArrayActive(listHood,0);
		SetArrayActive(listWheelFL,0);
		SetArrayActive(listWheelFR,0);
		SetArrayActive(listWheelBL,0);
		SetArrayActive(listWheelBR,0);

		SetArrayActive(listDoorFL,0);
		SetArrayActive(listDoorFR,0);
		SetArrayActive(listDoorBL,0);
		SetArrayActive(listDoorBR,0);
		SetArrayActive(listDoorBBL,0);
		SetArrayActive(listDoorBBR,0);

		// With no material name configured, the renderers keep their own materials.
		if(config.sMatrial == string.Empty)
			return true;
		Material mat = Resources.Load(config.sMatrial)as Material;
		if(mat == null)
		{
			print("material "+config.sMatrial+" dont found");
		}
		for(int i=0;i<childs.Length;i++)
		{
			GameObject go = childs[i].gameObject;
			// The root is skipped; only child renderers receive the configured material.
			if(go == gameObject)
				continue;
			if(go.renderer==null)
				continue;
			go.renderer.material = mat;
		}
		return true;
	}

	public override void ConnectToCrane(GameObject goCrane)
	{
		bConnected = true;
		// Hangs the body from the crane on a hinge about the z axis, limited to 15 degrees either
		// way without bounce, anchored at (30, 110, 0) in the body's local space.
		HingeJoint hingeJointBody = goBody.AddComponent<HingeJoint>();
		hingeJointBody.useLimits = true;
		JointLimits lim = new JointLimits();
		lim.min = -15;
		lim.minBounce = 0;
		lim.max = 15;
		lim.maxBounce = 0;
		hingeJointBody.limits = lim;
		
		hingeJointBody.axis = new Vector3(0.0f, 0.0f, 1.0f);
		
		Vector3 v = new Vector3();
		v.x = 30f;
		v.y = 110f;
		v.z = 0f;
		
		hingeJointBody.anchor = v;
		hingeJointBody.connectedBody = goCrane.rigidbody;

	}

	/// <summary>
	/// The first body variant stands for the whole vehicle when damage numbers are placed; with no
	/// body variants the root is used.
	/// </summary>
	public override GameObject GetCenterObject()
	{
		if(listBody != null)
		{
			if(listBody.Count==0)
				return gameObject;
			return listBody[0];
		}
		return gameObject;
	}
	/// <summary>
	/// Releasing the crane removes the hinge and holds the body kinematic until Drop.
	/// </summary>
	public override void TouchControl ()
	{
		bConnected = false;
		HingeJoint hinge =  goBody.GetComponent<HingeJoint>();
		if(hinge)
			Destroy(hinge);
		goBody.rigidbody.isKinematic = true;


	}
	
	/// <summary>
	/// PhysicRestart runs first so all parts fall with the body. A full-power drop also pushes down
	/// with config.force and arms bPowerDamage.
	/// </summary>
	public override void Drop (bool bFullPower)
	{
		bPowerDamage = bFullPower;
		PhysicRestart();
		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;
		if(bFullPower)
			goBody.rigidbody.AddForce(0,-config.force,0);
	}

	/// <summary>
	/// Counts down only while free and active. At zero, every part's rigidbody and the body become
	/// kinematic once, until PhysicRestart.
	/// </summary>
	void ProcessPhysic()
	{
		if(bConnected)
			return;
		if(!bPhysicProcess)
			return;
		fPhysicStopTime -= Time.smoothDeltaTime;
		if(fPhysicStopTime <= 0)
		{
			if(listParts!=null )
			{
				foreach(GameObject go in listParts)
				{
					if(null == go)
						continue;
					if(null == go.rigidbody)
						continue;
					go.rigidbody.isKinematic = true;
				}
			}
			goBody.rigidbody.isKinematic = true;
			bPhysicProcess=false;
		}
	}

	public override void PhysicRestart ()
	{
		// Extends the timer to at least fPhysicRestartTime without cutting a longer remaining time
		// short.
		if(fPhysicStopTime < config.fPhysicRestartTime)
			fPhysicStopTime = config.fPhysicRestartTime;
		bPhysicProcess = true;
		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;
		if(listParts!=null)
		{
			foreach(GameObject go in listParts)
			{
				if(null == go)
					continue;
				if(null == go.rigidbody)
					continue;
				go.rigidbody.isKinematic = false;
				go.rigidbody.useGravity = true;
			}
		}
	}

	/// <summary>
	/// Calls PhysicRestart on each part carrying a CItemBase, which can include this object through
	/// the root entry.
	/// </summary>
	public void RestartPartPhysic()
	{
		foreach(GameObject go in listParts)
		{
			if(null == go)
				continue;
			CItemBase item = go.GetComponent<CItemBase>();
			if(null == item)
				continue;
			item.PhysicRestart();
		}
	}

	void OnCollisionEnter(Collision _ci)
	{
		_Collision(_ci);
	}
	bool IsMyPart(GameObject go)
	{
		foreach(GameObject p in listParts)
			if(p == go)
				return true;
		return false;
	}
	public void _Collision(Collision _ci)
	{

		// Contacts between this vehicle's own parts are ignored.
		if(IsMyPart(_ci.gameObject))
			return;



		if(bConnected)
		{
			// On the crane, the two back planes never count. The first other object only records
			// itself after the magnet effect; touching a second, different object loses the level.
			if(_ci.gameObject.name == "Plane_back" || _ci.gameObject.name == "Plane_backk")
				return;
			if(goLastConnectDamage == _ci.gameObject)
				return;
			game.PlayFxMagnet();

			if(goLastConnectDamage == null)
			{
				goLastConnectDamage = _ci.gameObject;
				return;
			}

			game.LevelLost();
			return;
		}

		if("bottom"==_ci.gameObject.name)
			return;
		// Off the crane, only the item the game tracks as flyItem deals or takes collision damage.
		bool bPlayerDamage = (this==game.flyItem);
		if(!bPlayerDamage)
			return;

		PlaySoundContact(_ci.contacts[0].point);

		if(bFirstDamage)
		{
			CGame.me.Tremor();
			bFirstDamage=false;
		}

		CItemBase destroyItem = _ci.gameObject.GetComponent<CItemBase>();
		if(destroyItem != null)
		{


			if(bPlayerDamage)
			{
				if(bPowerDamage)
				{
					// The first hit after a full-power drop uses damage_max, and later hits use
					// damage.
					destroyItem.OnDamage(config.damage_max, this, _ci.gameObject, _ci.contacts[0].otherCollider);
					bPowerDamage=false;
				}
				else
					destroyItem.OnDamage(config.damage, this, _ci.gameObject, _ci.contacts[0].otherCollider);
			}

			destroyItem.PhysicRestart();
		}

		// Each player collision also damages this vehicle by damage_self with no collider, so it
		// counts against body health.
		if(bPlayerDamage)
			OnDamage(config.damage_self, this, gameObject, null);
	}

	public override void OnDamage (float fDamage, CItemBase _from, GameObject _to, Collider _toco)
	{

		// A health of exactly -1 makes the item ignore all damage.
		if(fHp == -1)
			return;
		if(null != _from && _from == itemLastDamage)
			return;
		// Damage from another item is scaled by the material pair factor; self-damage is not.
		// Because of the repeat check above, two self-damage calls in a row apply only once.
		if(null != _from && _from!=this)
		{
			fDamage*=game.material.GetDamage(_from.idMaterial,idMaterial);
		}
		
		itemLastDamage = _from;
		// With no collider, damage goes to the body. Otherwise the hit region picks body or front
		// health, and front hits show no damage number.
		if(_toco == null)
		{
			fHp -= fDamage;
			if(fDamage>0)
				CGame.me.PlayDamage((int)fDamage,GetCenterObject().transform.position);
		}
		else
		{
			if(IsBody(_toco.gameObject))
			{
					fHp -= fDamage;
				if(fDamage>0)
					CGame.me.PlayDamage((int)fDamage,GetCenterObject().transform.position);
			}
			else if(IsForward(_toco.gameObject))
			{

					fHpHood -= fDamage;
			}	
			else
			{
					fHp -= fDamage;
				if(fDamage>0)
					CGame.me.PlayDamage((int)fDamage,GetCenterObject().transform.position);
			}

		}
		if(fHpHood<0)
			fHpHood = 0;

		// Health is clamped at zero and the full break is deferred to the next Update.
		if(fHp <=0)
		{
			bNeedbreakItems = true;
			fHp = 0;
		}

		UpdateBody();
		UpdateForward();
	}
	void UpdateBody()
	{
		// Maps lost health to stage 0–4, e.g. hp 100 and fHp 60 give (int)(0.4*4) = 1, and fHp 0
		// gives 4. Regions with fewer variants than the stage get their break flag set.
		float fBodyPercentHp = 1-fHp/config.hp;
		int stage = (int)(fBodyPercentHp*4);
		if(stage==iCurrentBodyStage)
			return;
		iCurrentBodyStage = stage;
		SetArrayActive(listBody,stage);
		bBreakWheelBL =! SetArrayActive(listWheelBL,stage);
		bBreakWheelBR =! SetArrayActive(listWheelBR,stage);
		bBreakDoorFL = !SetArrayActive(listDoorFL,stage);
		bBreakDoorFR = !SetArrayActive(listDoorFR,stage);
		bBreakDoorBL = !SetArrayActive(listDoorBL,stage);
		bBreakDoorBR = !SetArrayActive(listDoorBR,stage);
		bBreakDoorBBL = !SetArrayActive(listDoorBBL,stage);
		bBreakDoorBBR = !SetArrayActive(listDoorBBR,stage);
	}
	void UpdateForward()
	{
		// Same mapping for the front, e.g. max 50 and fHpHood 20 give (int)(0.6*4) = 2.
		float fForwardlPercentHp = 1-fHpHood/fHpMaxHood;
		int stage = (int)(fForwardlPercentHp*4);
		if(stage==iCurrentForwardStage)
			return;
		iCurrentForwardStage = stage;
		SetArrayActive(listForward,stage);
		bBreakHood = !SetArrayActive(listHood,stage);
		bBreakWheelFL =! SetArrayActive(listWheelFL,stage);
		bBreakWheelFR =! SetArrayActive(listWheelFR,stage);
	}
}

/// <summary>
/// Touching this item through TouchControl plays the magnet effect and a sound at its position,
/// then loses the level.
/// </summary>
public class CItemUntouch : CItem
{
	public override void TouchControl ()
	{
		CGame.me.PlayFxMagnet();
		CGame.me.PlaySound("sound_elektro_deatch", gameObject.transform.position);
		CGame.me.LevelLost();
	}
}
