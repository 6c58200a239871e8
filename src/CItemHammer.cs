/*
 * Models a breakable car hanging from a crane. Init gives every child a CItemHammerPart, sorts
 * named damage-stage children into per-part lists and shows stage 0 of each. Collisions from the
 * car or its parts reach _Collision: while hanging, touches count toward losing the level;
 * otherwise, when this is the flying item, it damages the struck item and the car itself. OnDamage
 * splits damage between body hp and a separate front pool, then UpdateBody and UpdateForward
 * switch visible stages and flag parts that have run out of stages. Update detaches flagged parts
 * each frame, or breaks the whole car apart once hp reaches zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CItemHammer : CItemBase
{
	/// <summary>
	/// Set by Drop; the first landed hit while true deals damage_max and clears it, later hits deal
	/// config.damage.
	/// </summary>
	public bool bPowerDamage = true;
	public bool bConnected = false;
	/// <summary>
	/// Seconds left before ProcessPhysic freezes all rigidbodies; PhysicRestart raises it to at
	/// least fPhysicRestartTime but never lowers it.
	/// </summary>
	public float fPhysicStopTime = 0;
	public bool bPhysicProcess = true;
	
	/// <summary>
	/// OnDamage ignores a second hit in a row from this same source.
	/// </summary>
	CItemBase itemLastDamage = null;
	public float fHp;
	
	/// <summary>
	/// Separate hp pool for the front, hood and front-wheel variants, starting at half of
	/// config.hp.
	/// </summary>
	public float fHpHood;
	float fHpMaxHood;

	
	/// <summary>
	/// Set when fHp reaches zero; the next Update tears the car apart instead of normal processing.
	/// </summary>
	bool bNeedbreakItems = false;
	
	/// <summary>
	/// Every transform found in the hierarchy, root included; used for self-collision checks and
	/// for switching rigidbodies on and off.
	/// </summary>
	List<GameObject> listParts = new List<GameObject>();
	
	GameObject goBody;
	GameObject goDoorFL;
	GameObject goDoorFR;
	GameObject goDoorBL;
	GameObject goDoorBR;
	GameObject goDoorBBL;
	GameObject goDoorBBR;
	GameObject goHood;
	
	/// <summary>
	/// Each list holds the damage variants of one part in hierarchy order; index n is the variant
	/// shown at stage n.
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
	/// Set when a part's list has no entry for the current stage; while set, ProcessBreaks detaches
	/// that part.
	/// </summary>
	bool bBreakWheelBL=false;
	bool bBreakWheelBR=false;
	bool bBreakWheelFL=false;
	bool bBreakWheelFR=false;
	
	bool bBreakDoorFL=false;
	bool bBreakDoorFR=false;
	bool bBreakDoorBL=false;
	bool bBreakDoorBR=false;
	bool bBreakDoorBBL=false;
	bool bBreakDoorBBR=false;
	
	bool bBreakHood=false;
	
	/// <summary>
	/// First object touched while hanging; touching any other object after it loses the level.
	/// </summary>
	GameObject goLastConnectDamage;
	bool bFirstDamage = true;
	
	void Update()
	{
		if (bNeedbreakItems)
		{
			BreakItems( );
		}
		else
		{	
			ProcessBreaks();
			ProcessPhysic();
		}
	}
	
	/// <summary>
	/// Hidden variants are destroyed outright; each visible one loses its CItemHammerPart, so its
	/// hits stop reaching the car, is unparented and handed to game.PushCarObject. Clearing the
	/// list makes later calls for the same flag do nothing.
	/// </summary>
	void BreakItem( List<GameObject> list )
	{
		if( list == null ) return;
		
		for( int i = 0; i<list.Count; i++ )
		{
			GameObject go = list[i];
			
			if( go.active==false )
			{
				DestroyObject(go);
				continue;
			}
			
			CItemHammerPart part = go.GetComponent<CItemHammerPart>();
			
			DestroyObject(part);
			
			go.transform.parent = null;
			
			game.PushCarObject(go);
		}
		
		list.Clear();
		list = null;
	}
	
	/// <summary>
	/// Runs every frame while the car is intact, so flags stay set and emptied lists make repeats
	/// cheap. For doors, BreakItem runs before the door object is destroyed, so variants already
	/// unparented survive it.
	/// </summary>
	void ProcessBreaks()
	{
		if( bBreakWheelBL )
		{
			BreakItem( listWheelBL );
		}
		
		if( bBreakWheelBR )
		{
			BreakItem( listWheelBR );
		}
		if( bBreakWheelFL )
		{
			BreakItem ( listWheelFL );
		}
		if( bBreakWheelFR )
		{
			BreakItem( listWheelFR );
		}
		if( bBreakHood )
		{
			BreakItem( listHood );
		}
		
		if( bBreakDoorFL )
		{
			BreakItem( listDoorFL );
			DestroyObject( goDoorFL );
			goDoorFL = null;
		}
		if( bBreakDoorFR )
		{
			BreakItem( listDoorFR );
			DestroyObject( goDoorFR );
			goDoorFR = null;
		}
		if( bBreakDoorBL )
		{
			BreakItem( listDoorBL );
			DestroyObject( goDoorBL );
			goDoorBL = null;
		}
		if( bBreakDoorBR )
		{
			BreakItem ( listDoorBR );
			DestroyObject( goDoorBR );
			goDoorBR = null;
		}
		if( bBreakDoorBBL )
		{
			BreakItem( listDoorBBL );
			DestroyObject( goDoorBBL );
			goDoorBBL = null;
		}
		if( bBreakDoorBBR )
		{
			BreakItem( listDoorBBR );
			DestroyObject( goDoorBBR );
			goDoorBBR = null;
		}
	}
	
	/// <summary>
	/// Sets every break flag, detaches body and front variants, runs ProcessBreaks once for the
	/// rest, restarts physics in a band around the body, reports the kill and destroys the root.
	/// </summary>
	void BreakItems()
	{
		bBreakWheelBL= true;
		bBreakWheelBR= true;
		bBreakWheelFL= true;
		bBreakWheelFR= true;
		
		bBreakDoorFL = true;
		bBreakDoorFR = true;
		bBreakDoorBL = true;
		bBreakDoorBR = true;
		bBreakDoorBBL = true;
		bBreakDoorBBR = true;
		
		bBreakHood = true;
		
		BreakItem( listForward );
		BreakItem( listBody );
		
		ProcessBreaks();
		

		game.PhysicZoneRestart(goBody.gameObject.transform.position.x-100, goBody.gameObject.transform.position.x+100, goBody.gameObject.transform.position.y );
		
		CGame.me.OnKillCar();
		
		DestroyObject( gameObject );
	}
	
	/// <summary>
	/// Shows only the element at index and hides the rest. Returns false without changing anything
	/// when the list is null or index is past the end, which callers read as the part having run
	/// out of stages; a 3-entry list with index 3 returns false.
	/// </summary>
	bool SetArrayActive( List<GameObject> list, int index )
	{
		if( list == null ) return false;
		if( index >= list.Count  ) return false;
		
		int i = 0;
		foreach( GameObject go in list )
		{
			go.active = (index==i);
			i++;
		}
		
		return true;
	}
	
	/// <summary>
	/// True for body, back-wheel and door variants; OnDamage charges hits on these to fHp.
	/// </summary>
	bool IsBody( GameObject go )
	{
		foreach( GameObject pg in listBody )
		{
			if( pg == go ) return true; 
		}
		
		
		
		foreach( GameObject pg in listWheelBL )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listWheelBR )
		{
			if( pg == go ) return true; 
		}
		
		
		foreach( GameObject pg in listDoorFL )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listDoorFR )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listDoorBL )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listDoorBR )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listDoorBBL )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listDoorBBR )
		{
			if( pg == go ) return true; 
		}
		
		
		return false;
	}

	/// <summary>
	/// True for front-wheel, front and hood variants; OnDamage charges hits on these to fHpHood.
	/// </summary>
	bool IsForward( GameObject go )
	{
		foreach( GameObject pg in listWheelFL )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listWheelFR )
		{
			if( pg == go ) return true; 
		}
		
		foreach( GameObject pg in listForward )
		{
			if( pg == go ) return true; 
		}
		
		
		foreach( GameObject pg in listHood )
		{
			if( pg == go ) return true; 
		}
		
		return false;
	}
	
	/// <summary>
	/// Sets config, material id and both hp pools itself without calling base.Init. Every
	/// descendant except the root gets a CItemHammerPart pointing back here, so its collisions and
	/// damage reach this object.
	/// </summary>
	public override bool Init( CItemConfig _config )
	{
		config = _config;
		
		idMaterial = game.material.GetIDByName(config.sPhysicMaterial);


		fHp = config.hp;
		
		fHpMaxHood = config.hp/2;
		fHpHood = fHpMaxHood;
	
		gameObject.name = "hammer";
		
		
		Transform[] array = gameObject.GetComponentsInChildren<Transform>();
		
		GameObject go;
		foreach( Transform trans in array )
		{
			go = trans.gameObject;
			
			if( null == go ) continue;
			
			listParts.Add( go );
			
			if( go!=gameObject )
			{
				CItemHammerPart part = go.AddComponent<CItemHammerPart>();
				part.rootItem = this;
			}

			// Children are sorted by exact name; unlisted names stay only in listParts, and
			// hierarchy order decides which variant belongs to which stage.
			switch( go.name )
			{
				case "Body":
					goBody = go;
					break;
				case "Hood":
					goHood = go;
					break;
				case "DoorBBL":
					goDoorBBL = go;
					break;
				case "DoorBBR":
					goDoorBBR = go;
					break;
				case "DoorBL":
					goDoorBL = go;
					break;
				case "DoorBR":
					goDoorBR = go;
					break;
				case "DoorFL":
					goDoorFL = go;
					break;
				case "DoorFR":
					goDoorFR = go;
					break;
				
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
					listDoorBBL.Add( go );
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
		
		SetArrayActive( listBody, 0 );
		SetArrayActive( listForward, 0 );
		SetArrayActive( listHood, 0 );
		
		SetArrayActive( listWheelFL, 0 );
		SetArrayActive( listWheelFR, 0 );
		SetArrayActive( listWheelBL, 0 );
		SetArrayActive( listWheelBR, 0 );
		
		SetArrayActive( listDoorFL, 0 );
		SetArrayActive( listDoorFR, 0 );
		SetArrayActive( listDoorBL, 0 );
		SetArrayActive( listDoorBR, 0 );
		SetArrayActive( listDoorBBL, 0 );
		SetArrayActive( listDoorBBR, 0 );
		
	
		// With no material name, renderers keep their own materials; otherwise the loaded one is
		// set on every renderer below the root.
		if( config.sMatrial==String.Empty ) return true;

		
		Material mat = Resources.Load( config.sMatrial ) as Material;
		if(mat==null)
		{
			print("material "+config.sMatrial+" dont found" );
		}
		
		
		for( int i=0; i<array.Length; i++ )
		{
			go = array[i].gameObject;
			
			if(go==gameObject) continue;
			
			if( go.renderer==null ) continue;
			
			
			
			go.renderer.material = mat;
		}
	
		
		return true;
	}
	
	/// <summary>
	/// Hangs the body from the crane rigidbody by a hinge about the z axis, limited to ±15 degrees
	/// with no bounce and anchored at (30,110,0) in the body's local space. bConnected suspends
	/// ProcessPhysic and routes collisions to the level-loss check.
	/// </summary>
	public override void ConnectToCrane( GameObject goCrane )
	{
		bConnected = true;

		
		HingeJoint joint = goBody.AddComponent<HingeJoint>();
		
		joint.useLimits = true;
		
		JointLimits limits;
		limits = new JointLimits();
		
		limits.min =  -15;
		limits.minBounce = 0;
		
		limits.max = 15;
		limits.maxBounce = 0;
		joint.limits = limits;
		
		joint.axis = new Vector3(0,0,1);
		
		Vector3 vAnchor = new Vector3(30,110,0);
		joint.anchor = vAnchor;
		
		joint.connectedBody = goCrane.rigidbody;
	}
	
	/// <summary>
	/// Returns the first body variant, or the root when there are none; OnDamage shows damage
	/// numbers at its position.
	/// </summary>
	public override GameObject GetCenterObject()
	{
		if( listBody!= null )
		{
			if( listBody.Count == 0 ) return gameObject;
			
			return listBody[0];
		}
		
		return gameObject;
	}
	
	/// <summary>
	/// Leaves the crane by removing the hinge and holds the body kinematic until Drop.
	/// </summary>
	public override void TouchControl()
	{
		bConnected = false;
		
		HingeJoint joint = goBody.GetComponent<HingeJoint>();
		if(joint)
		{
			DestroyObject( joint );
		}
		
		goBody.rigidbody.isKinematic = true;
	}
	
	/// <summary>
	/// PhysicRestart re-enables physics on the body and every part; a full-power drop also pushes
	/// down by config.force and arms damage_max for the next hit.
	/// </summary>
	public override void Drop( bool bFullPower )
	{
		bPowerDamage = bFullPower;
		
		PhysicRestart();

		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;

		if(bFullPower)
			goBody.rigidbody.AddForce( 0, -config.force, 0 );
		
	}
	
	public override void PhysicRestart()
	{
		if( fPhysicStopTime < config.fPhysicRestartTime ) fPhysicStopTime = config.fPhysicRestartTime;
		
		bPhysicProcess = true;

		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;
		
		if( listParts!=null )
		{
			foreach( GameObject go in listParts )
			{
				if( null == go )
				{
					continue;
				}
				if( null == go.rigidbody )
				{
					continue;
				}
				
				go.rigidbody.isKinematic = false;
				go.rigidbody.useGravity = true;
			}
		}
	}
	
	/// <summary>
	/// Each part's CItemBase forwards to this object's PhysicRestart, so this restarts the car once
	/// per part.
	/// </summary>
	public void RestartPartPhysic()
	{
		foreach( GameObject go in listParts )
		{
			if( null == go )
			{
				continue;
			}
			
			
			CItemBase item = go.GetComponent<CItemBase>();
			if( null == item  )
			{
				continue;
			}
			
			item.PhysicRestart();
			
		}	
	}
	
	/// <summary>
	/// Counts down fPhysicStopTime and, at zero, makes every part and the body kinematic so a
	/// settled car stops simulating; skipped while hanging or already frozen, until PhysicRestart
	/// sets bPhysicProcess again.
	/// </summary>
	void ProcessPhysic()
	{
		if( bConnected ) return;
		if( !bPhysicProcess ) return;
		
		
		fPhysicStopTime-=Time.smoothDeltaTime;
		if( fPhysicStopTime<=0  )
		{
			if( listParts!=null )
			{
				foreach( GameObject go in listParts )
				{
					if( null == go )
					{
						continue;
					}
					
					if( null == go.rigidbody )
					{
						continue;
					}
					
					go.rigidbody.isKinematic =  true;
				}
			}
			
			goBody.rigidbody.isKinematic =  true;
			
			
			bPhysicProcess = false;
		}
		

	}
	
	
	void OnCollisionEnter(Collision _ci) 
	{
		_Collision(_ci);
	}
	
	
	/// <summary>
	/// Linear search of listParts, so the car ignores collisions between its own pieces.
	/// </summary>
	bool IsMyPart( GameObject go )
	{
		foreach( GameObject pg in listParts )
		{
			if( pg == go ) return true; 
		}
		
		return false;
	}
	
	public void _Collision(Collision _ci) 
	{
		if( IsMyPart( _ci.gameObject ) ) return;
		
		// While hanging, the back planes are ignored; the first other object touched is remembered
		// with a magnet effect, repeat touches of it do nothing, and touching a different object
		// loses the level.
		if( bConnected )
		{
			if("Plane_back"==_ci.gameObject.name || "Plane_backk"==_ci.gameObject.name ){ return; }
			if( goLastConnectDamage == _ci.gameObject ){
				return; 				
			}
			game.PlayFxMagnet();
			
			if(goLastConnectDamage == null){
				goLastConnectDamage = _ci.gameObject;
				return;
			}
			
			game.LevelLost();		
			
			return;
		}

		
		
		// After release, contact with the object named bottom is ignored, and only the item held
		// as game.flyItem deals damage.
		if( ("bottom"==_ci.gameObject.name) ) return;
		
		
		bool bMyDamge = (this == game.flyItem);
		if( ! bMyDamge ) return;
		
		PlaySoundContact( _ci.contacts[0].point );
		
		// The first real hit shakes the screen once.
		if( bFirstDamage )
		{
			CGame.me.Tremor();
			bFirstDamage = false;
		}
		
		
		// The struck item takes damage_max on the first hit after a full-power drop and
		// config.damage after that, and has its physics restarted; the car then takes damage_self
		// with no collider, so it goes to body hp.
		CItemBase cib = _ci.gameObject.GetComponent<CItemBase>();
		if( cib!=null)
		{
			if( bMyDamge )
			{
				if( bPowerDamage )
				{
					cib.OnDamage( config.damage_max, this, _ci.gameObject, _ci.contacts[0].otherCollider );
					bPowerDamage = false;
				}
				else
				{
					cib.OnDamage( config.damage, this, _ci.gameObject, _ci.contacts[0].otherCollider );
				}
			}
			cib.PhysicRestart();
		}
		if( bMyDamge )
		{
			OnDamage( config.damage_self, this, this.gameObject, null );
		}
	}
	
	/// <summary>
	/// An hp of -1 turns damage off. Damage from another item is scaled by the material table for
	/// the pair of materials.
	/// </summary>
	public override void OnDamage(float fDamage, CItemBase _from, GameObject _to, Collider _toco)
	{
		if( fHp == -1 ) return;
		
		if( null != _from && _from==itemLastDamage ) return;

		if( null != _from )
		{     
			if( _from!=this )
			{
				fDamage = fDamage * game.material.GetDamage( _from.idMaterial, idMaterial );
			}
		}
		
		itemLastDamage = _from;
		
		
		// With no collider the hit goes to fHp; otherwise body and unknown colliders go to fHp and
		// front colliders to fHpHood, which shows no damage number.
		if( _toco == null)
		{
			fHp-= fDamage;
			
			if(fDamage > 0)
			{
				CGame.me.PlayDamage( (int)fDamage, GetCenterObject().transform.position );
			}
			
		}
		else
		{

			if( IsBody(_toco.gameObject ) )
			{
				fHp-= fDamage;
				if(fDamage > 0)
				{
		
					CGame.me.PlayDamage( (int)fDamage, GetCenterObject().transform.position );
				}
			}
			else 
			if( IsForward(_toco.gameObject ) )
			{
				fHpHood -= fDamage;
			}
			else
			{
				fHp-= fDamage;
				if(fDamage > 0)
				{
					
					CGame.me.PlayDamage( (int)fDamage, GetCenterObject().transform.position );
				}
			}
		}
		
		
		
		// fHpHood stops at zero; fHp reaching zero arms the full break for the next Update.
		if( fHpHood < 0 ) fHpHood = 0;
		
		if(fHp<=0)
		{
			bNeedbreakItems = true;
			fHp=0;
		}

		UpdateBody();
		UpdateForward();
	}
	
	public int iCurrentBodyStage = 0;
	/// <summary>
	/// Maps lost hp to a stage: with config.hp 100 and fHp 60, (1-0.6)*4 = 1.6 gives stage 1. At
	/// fHp 0 the stage is 4, past the end of every list Init fills, so every part here gets its
	/// break flag.
	/// </summary>
	void UpdateBody()
	{
		float stage = (1-fHp/config.hp)*4;
		int iStage = (int)stage;
		
		if(iStage==iCurrentBodyStage) return;
		
		iCurrentBodyStage = iStage;
		
		SetArrayActive( listBody, iStage );
		
		bBreakWheelBL = ! SetArrayActive( listWheelBL, iStage );
		bBreakWheelBR = ! SetArrayActive( listWheelBR, iStage );
		
		bBreakDoorFL = ! SetArrayActive( listDoorFL, iStage );
		bBreakDoorFR = ! SetArrayActive( listDoorFR, iStage );
		bBreakDoorBL = ! SetArrayActive( listDoorBL, iStage );
		bBreakDoorBR = ! SetArrayActive( listDoorBR, iStage );
		bBreakDoorBBL = ! SetArrayActive( listDoorBBL, iStage );
		bBreakDoorBBR = ! SetArrayActive( listDoorBBR, iStage );
		
 	}
	
	public int iCurrentForwardStage = 0;
	/// <summary>
	/// Same mapping on the front pool: with fHpMaxHood 50 and fHpHood 20, (1-0.4)*4 = 2.4 gives
	/// stage 2, which already breaks the two-variant front wheels; the three-variant hood breaks at
	/// stage 3.
	/// </summary>
	void UpdateForward()
	{
		float stage = (1-fHpHood/fHpMaxHood)*4;
		int iStage = (int)stage;
		
		if(iStage==iCurrentForwardStage) return;
		
		iCurrentForwardStage = iStage;
		
		SetArrayActive( listForward, iStage );
		
		bBreakHood = ! SetArrayActive( listHood, iStage );
		bBreakWheelFL = ! SetArrayActive( listWheelFL, iStage );
		bBreakWheelFR = ! SetArrayActive( listWheelFR, iStage );
		
 	}

 }
