/*
 * Runs a breakable car item. Init sorts the child objects by exact name into part lists, gives
 * each child a CItemPoliciaPart that forwards hits back here, and sets every list to damage 0.
 * OnDamage takes hit points from one of three pools (body, hood, trunk), picked by the part that
 * was hit. It then recomputes each list's damage fraction and raises break flags. Update acts on
 * those flags and detaches doors, hood or trunk, or tears the whole car apart and destroys it when
 * body hp runs out. A crane can hang the body on a hinge, and ProcessPhysic freezes all
 * rigidbodies when a timer runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemPolicia : CItemBase
{
	
	/// <summary>
	/// True while hanging from the crane. Collisions then count as crane contacts, and
	/// ProcessPhysic does nothing.
	/// </summary>
	public bool bConnected = false;
	
	/// <summary>
	/// Countdown in seconds, reduced by Time.smoothDeltaTime each frame. At zero every part turns
	/// kinematic. PhysicRestart only ever raises it, up to config.fPhysicRestartTime.
	/// </summary>
	public float fPhysicStopTime = 0;
	
	
	/// <summary>
	/// When true, the next hit this car deals as the flying item uses config.damage_max instead of
	/// config.damage. It is cleared after that hit.
	/// </summary>
	public bool bPowerDamage = true;
	/// <summary>
	/// Cleared once the parts are frozen, so the countdown stops until PhysicRestart sets it again.
	/// </summary>
	public bool bPhysicProcess = true;
	
	
		
	/// <summary>
	/// Whole door objects (DoorBL, DoorBR, DoorFL, DoorFR) that BreakDoors unparents and hands to
	/// game.PushCarObject.
	/// </summary>
	List<GameObject>	listDoors = new List<GameObject>();
	
	
	/// <summary>
	/// Every object in the hierarchy, the root included. Used to freeze or wake all rigidbodies.
	/// </summary>
	List<GameObject> 	listParts = new List<GameObject>();
	
	
	
	/// <summary>
	/// Each damage list holds the _dmgN variants of one part. Init fills them, and they are passed
	/// to SetArrayDamage with a damage fraction of 0 to 1.
	/// </summary>
	List<GameObject>	listBumperBack 		= new List<GameObject>();
	List<GameObject>	listBumperForward 	= new List<GameObject>();
	
	List<GameObject>	listBody 		= new List<GameObject>();
	List<GameObject>	listForward 	= new List<GameObject>();
	List<GameObject>	listBack 		= new List<GameObject>();
	List<GameObject>	listDoorFL 		= new List<GameObject>();
	List<GameObject>	listDoorFR 		= new List<GameObject>();
	List<GameObject>	listDoorBL 		= new List<GameObject>();
	List<GameObject>	listDoorBR 		= new List<GameObject>();
	List<GameObject>	listHood 		= new List<GameObject>();
	List<GameObject>	listTrunk 		= new List<GameObject>();
	List<GameObject>	listWheelForward 		= new List<GameObject>();
	List<GameObject>	listWheelBack 		= new List<GameObject>();
	
	List<GameObject>	listLight 		= new List<GameObject>();
	
	
	/// <summary>
	/// Named container objects. goBody carries the rigidbody that the crane joint, Drop and
	/// freezing act on. goHood and goTrunk are detached whole when they break.
	/// </summary>
	GameObject	goBody 	= null;
	GameObject	goBack 	= null;
	GameObject	goForward = null;
	GameObject	goHood = null;
	GameObject	goTrunk = null;

	/// <summary>
	/// Body pool. It starts at config.hp, and the value -1 marks a car that is already destroyed.
	/// </summary>
	float	fHp;
	float	fHpHood;
	float	fHpTrunk;
	
	/// <summary>
	/// The hood and trunk pools each start at half of config.hp.
	/// </summary>
	float	fHpMaxHood;
	float	fHpMaxTrunk;
	
	/// <summary>
	/// Set by OnDamage when body hp reaches zero. Update then breaks everything apart and destroys
	/// the car.
	/// </summary>
	bool	bNeedbreakItems = false;
	
	/// <summary>
	/// Break requests raised by the Update* methods. Update consumes them, and each Break method
	/// resets its own flag.
	/// </summary>
	bool bNeedBreakDoors = false;	
	bool bNeedBreakHood = false;	
	bool bNeedBreakTrunk = false;	
	
	/// <summary>
	/// Lets the tremor play only on the first collision as the flying item.
	/// </summary>
	bool	bFirstDamage = true;
	
	
	/// <summary>
	/// The first object touched while on the crane. Touching a different object afterwards loses
	/// the level.
	/// </summary>
	GameObject	goLastConnectDamage = null;
	/// <summary>
	/// Source of the previous damage call. A repeat from the same source is ignored.
	/// </summary>
	CItemBase	itemLastDamage = null;
	
	
	void Start ()
	{
		
	}

	/// <summary>
	/// Break work runs here rather than inside the collision that requested it. A full break
	/// returns early because BreakItems destroys this object.
	/// </summary>
	void Update ()
	{
		if( bNeedbreakItems )
		{
			BreakItems();
			return;
		}
		
		if( bNeedBreakDoors)
		{
			BreakDoors();
		}
		
		if( bNeedBreakHood)
		{
			BreakHood();
		}
		
		if( bNeedBreakTrunk)
		{
			BreakTrunk();
		}
		
		// Runs after any part breaks, to count down the physics freeze timer.
		ProcessPhysic();
	}
	
	/// <summary>
	/// Searches the rear lists (back bumper, Trunk_dmg, trunk cover, rear wheels). A match makes
	/// OnDamage charge the trunk pool.
	/// </summary>
	public 	bool	IsBack( GameObject go )
	{
		foreach( GameObject o in listBumperBack)
		{
			if( o == go )
				return true;
		}
		
		
		foreach( GameObject o in listBack)
		{
			if( o == go )
				return true;
		}
		foreach( GameObject o in listTrunk)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listWheelBack)
		{
			if( o == go )
				return true;
		}
		
		return false;	
		
	}
	
	/// <summary>
	/// Searches the front lists (front bumper, Hood_dmg, hood cover, front wheels). A match makes
	/// OnDamage charge the hood pool.
	/// </summary>
	public 	bool	IsForward( GameObject go )
	{
		foreach( GameObject o in listBumperForward)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listForward)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listHood)
		{
			if( o == go )
				return true;
		}
		foreach( GameObject o in listWheelForward)
		{
			if( o == go )
				return true;
		}
		
		
		
		return false;	
	}
	
		/// <summary>
		/// Covers Body_dmg, all four door lists and lights. OnDamage checks this before IsForward
		/// and IsBack, so these objects always charge body hp.
		/// </summary>
		public 	bool	IsBody( GameObject go )
	{
		foreach( GameObject o in listBody)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listDoorFL)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listDoorFR)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listDoorBL)
		{
			if( o == go )
				return true;
		}
		
		foreach( GameObject o in listDoorBR)
		{
			if( o == go )
				return true;
		}
		
		
		foreach( GameObject o in listLight)
		{
			if( o == go )
				return true;
		}
		
		return false;	
		
	}
	
	
	
	

	
		/// <summary>
		/// Must run before any damage or crane call, because the other methods read the config,
		/// lists and go* references set here.
		/// </summary>
		public override bool Init( CItemConfig _config )
	{
		config = _config;
		
		
		idMaterial			= game.material	.GetIDByName( config.sPhysicMaterial );
		
		fHp = config.hp;
		
		
		// Example: config.hp 100 gives body 100, hood 50 and trunk 50.
		fHpMaxHood = config.hp/2;
		fHpMaxTrunk = config.hp/2;
		
		fHpHood = fHpMaxHood;
		fHpTrunk = fHpMaxTrunk;
		
		gameObject.name="policia";
		
		// GetComponentsInChildren includes the root's own transform, so gameObject itself lands in
		// listParts.
		Transform [] a = gameObject.GetComponentsInChildren<Transform>();
		
		GameObject	o;
		
		foreach( Transform t in a)
		{	
			o = t.gameObject;
			
			if( null == o )
			{
				continue;
			}
			
			listParts.Add(o);
			
			
			// Every child forwards to this object; the root is skipped because it is already the
			// item.
			if( o != gameObject )
			    o.AddComponent<CItemPoliciaPart>().rootItem = this;
			
			// Names that match no case are kept only in listParts.
			switch( o.name )
			{
			case "Body":
				goBody = o;
				break;
				
			case "Back":
				goBack = o;
				break;
				
			case "Forward":
				goForward = o;
				break;
				
			case "BumperBack_dmg0":
			case "BumperBack_dmg1":
			case "BumperBack_dmg2":
				listBumperBack.Add(o);
				break;
				
			case "Trunk_dmg0":
			case "Trunk_dmg1":
			case "Trunk_dmg2":
			case "Trunk_dmg3":
				listBack.Add(o);
				break;
				
			case "WheelBack_dmg0":
			case "WheelBack_dmg1":
			case "WheelBack_dmg2":
				listWheelBack.Add(o);
				break;
			
			case "Body_dmg0":
			case "Body_dmg1":
			case "Body_dmg2":
			case "Body_dmg3":
				listBody.Add(o);
				break;
			
			case "BumperForward_dmg0":
			case "BumperForward_dmg1":
			case "BumperForward_dmg2":
				listBumperForward.Add(o);
				break;
			
			case "Hood_dmg0":
			case "Hood_dmg1":
			case "Hood_dmg2":
			case "Hood_dmg4":
				listForward.Add(o);
				break;
			
			case "Light_dmg0":
			case "Light_dmg1":
			case "Light_dmg2":
				listLight.Add(o);
				break;
			
			case "WheelForward_dmg0":
			case "WheelForward_dmg1":
			case "WheelForward_dmg2":
				listWheelForward.Add(o);
				break;
			
			case "DoorBackLeft_dmg0":
			case "DoorBackLeft_dmg1":
			case "DoorBackLeft_dmg2":
				listDoorBL.Add(o);
				break;
			case "DoorBackRight_dmg0":
			case "DoorBackRight_dmg1":
			case "DoorBackRight_dmg2":
				listDoorBR.Add(o);
				break;
			
			case "DoorForwardLeft_dmg0":
			case "DoorForwardLeft_dmg1":
			case "DoorForwardLeft_dmg2":
				listDoorFL.Add(o);
				break;
			
			case "DoorForwardRight_dmg0":
			case "DoorForwardRight_dmg1":
			case "DoorForwardRight_dmg2":
				listDoorFR.Add(o);
				break;
			
			
			case "Hood":
				goHood = o;
				break;
			case "CoverHood_dmg0":
			case "CoverHood_dmg1":
			case "CoverHood_dmg2":
				listHood.Add(o);
				break;
			
			case "Trunk":
				goTrunk = o;
				break;
			case "CoverTrunk_dmg0":
			case "CoverTrunk_dmg1":
			case "CoverTrunk_dmg2":
				listTrunk.Add(o);
				break;
			
			case "DoorBL":
			case "DoorBR":
			case "DoorFL":
			case "DoorFR":
				listDoors.Add(o);
				break;
				
			default:
				break;
			}
		}
		
		
		// Every renderer below the root gets the material loaded from Resources. A missing
		// material is only logged, and the null result is still assigned.
		if( config.sMatrial != null && config.sMatrial!=string.Empty )
		{
			Material mat = Resources.Load( config.sMatrial)as Material;
			if( mat ==null )
			{
				print( "material "+config.sMatrial+" dont found" );
			}
			
			for( int i=0; i<a.Length; i++)
			{
				o = a[i].gameObject;
				
				if( o == gameObject )
					continue;
				
				
				if( null == o.renderer )
				{
					continue;
				}
				
				o.renderer.material = mat;
			}			
			
		}
		
		
		
		// Starts every variant list at damage 0.
		SetArrayDamage( 0f, listBumperBack );
		SetArrayDamage( 0f, listBumperForward );
		
		SetArrayDamage( 0f, listBody );
		SetArrayDamage( 0f, listForward );
		SetArrayDamage( 0f, listBack );
		
		SetArrayDamage( 0f, listDoorFL );
		SetArrayDamage( 0f, listDoorFR );
		SetArrayDamage( 0f, listDoorBL );
		SetArrayDamage( 0f, listDoorBR );
		
		SetArrayDamage( 0f, listHood );
		SetArrayDamage( 0f, listTrunk );
		
		SetArrayDamage( 0f, listWheelForward );
		SetArrayDamage( 0f, listWheelBack );
		
		SetArrayDamage( 0f, listLight );
		
		
		return true;
	}
	
	
	/// <summary>
	/// The hinge is on goBody around the local Z axis and swings at most 15 degrees each way
	/// without bounce. It is anchored at local (30, 100, 0) and linked to the crane's rigidbody.
	/// </summary>
	public override void ConnectToCrane( GameObject goCrane )
	{
		bConnected = true;
		
		
		
		HingeJoint joint = goBody.AddComponent<HingeJoint>();
		
		joint.useLimits=true;
		
		
		
		JointLimits l;
		
		l = new JointLimits();
	
		l.min = -15;
		l.minBounce = 0;
		l.max = 15;
		l.maxBounce = 0;
		joint.limits = l;
		

		
		joint.axis  = new Vector3( 0,0,1 );
			
		
		Vector3 vAnchor = new Vector3( 30, 100, 0);
	
		joint.anchor = vAnchor;
		
		

		joint.connectedBody = goCrane.rigidbody;

	}
	
	/// <summary>
	/// The first Hood_dmg object is where damage numbers are shown.
	/// </summary>
	public override GameObject GetCenterObject()
	{
		if( listForward != null )
			return listForward[0];

		return gameObject;
	}
	
	/// <summary>
	/// Releases the crane by removing the hinge, and holds the body in place as kinematic until
	/// Drop.
	/// </summary>
	public override void TouchControl()
	{
		
		bConnected = false;
		
		HingeJoint joint = goBody.GetComponent<HingeJoint>();
		if( joint )
		{
			GameObject.Destroy( joint );
		}
		
		
		goBody.rigidbody.isKinematic = true;
	}
	

	
	/// <summary>
	/// With bFullPower the body is also pushed down by config.force and the stronger first hit is
	/// armed. Otherwise it just falls under gravity.
	/// </summary>
	public override void Drop( bool bFullPower )
	{
		bPowerDamage = bFullPower;
		
		
		PhysicRestart();
				
		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;
				
		if( bFullPower)
			goBody.rigidbody.AddForce( 0,-config.force, 0 );
	}
	
	
	/// <summary>
	/// Example: with the timer at 2 and smoothDeltaTime at 0.02, everything freezes after about 100
	/// frames.
	/// </summary>
	private void ProcessPhysic()
	{
		if ( bConnected )
			return ;
			
		
		if( !bPhysicProcess)
			return;
		
		
		fPhysicStopTime -= Time.smoothDeltaTime;
		
		if( fPhysicStopTime <= 0)
		{
			if( null != listParts)
				foreach( GameObject o in listParts)
			{
				if( null == o )
				{
					continue;
				}
				if( null == o.rigidbody )
				{
					continue;
				}
				o.rigidbody.isKinematic = true;
			}
			
			goBody.rigidbody.isKinematic = true;			
			
			bPhysicProcess = false;
			
		} 
		
		
	}
	
	/// <summary>
	/// Extends the freeze timer and wakes every part with gravity. It is called from Drop and on
	/// items this car hits.
	/// </summary>
	public override void PhysicRestart()
	{
		if( fPhysicStopTime< config.fPhysicRestartTime )
						fPhysicStopTime = config.fPhysicRestartTime;
		
		bPhysicProcess = true;
		
		goBody.rigidbody.isKinematic = false;
		goBody.rigidbody.useGravity = true;

		
			
			
		if( null != listParts)
			foreach( GameObject o in listParts)
		{
			
			
			if( null == o )
			{
				continue;
			}
			if( null == o.rigidbody )
			{
				continue;
			}
			o.rigidbody.isKinematic = false;
			o.rigidbody.useGravity = true;
		}
		
		
		
	}

	
	
	/// <summary>
	/// Calls PhysicRestart on each part's CItemBase. For children that is CItemPoliciaPart, which
	/// forwards back to this object's PhysicRestart.
	/// </summary>
	public void RestartPartPhysic()
	{
		foreach( GameObject o in listParts)
		{
			if( null == o )
			{
				continue;
			}
			
			CItemBase item= o.GetComponent<CItemBase>();
			if( null == item )
			{
				continue;
			}
			
			item.PhysicRestart();

		}
	}
	
	
	
	

	
	void	OnCollisionEnter( Collision _ci )
	{
		_Collision(_ci);
	}
	
	
	/// <summary>
	/// Shared collision handler for the root and, through CItemPoliciaPart, for every child.
	/// </summary>
	public void	_Collision( Collision _ci )
	{

		
		// On the crane, any contact other than the two back planes plays the magnet effect.
		// Touching the remembered object again is ignored.
		if( bConnected)
		{
			if( _ci.gameObject.name=="Plane_back" || _ci.gameObject.name=="Plane_backk" )
				return;

			if( goLastConnectDamage == _ci.gameObject)
			{
				return;
			}
			
			game.PlayFxMagnet();
		
			
			if( null == goLastConnectDamage)
			{
				goLastConnectDamage = _ci.gameObject;
				
				return;
			}
			
			game.LevelLost();
			
			return;
		}
		
		// Off the crane, only the car that is game.flyItem deals or takes damage, and contact with
		// the object named bottom is ignored.
		if( "bottom" == _ci.gameObject.name)
			return;

		bool bIsFlyingObject = ( this == game.flyItem ) ;
		
		if( !bIsFlyingObject )
			  return;
				
		

		
		
		PlaySoundContact(  _ci.contacts[0].point );

		
		if( bFirstDamage )
		{
			CGame.me.Tremor();
			bFirstDamage = false;
		}
			
		
		CItemBase item  = _ci.gameObject.GetComponent<CItemBase>();
			
		
		if( item != null)
		{
			if( bIsFlyingObject)
			{
				// The first hit after a full-power drop deals damage_max, and later hits deal
				// damage.
				if( bPowerDamage )
				{
					item.OnDamage(  config.damage_max , this, _ci.gameObject, _ci.contacts[0].otherCollider );
					bPowerDamage = false;
				} else
					item.OnDamage(  config.damage , this, _ci.gameObject, _ci.contacts[0].otherCollider );
					
			}
				
				
			// Wakes the hit item so it reacts even if it was frozen.
			item.PhysicRestart();
		}
		
		
		if( bIsFlyingObject )
		{
			// A null collider charges the self-damage to body hp.
			this.OnDamage( config.damage_self, this, gameObject, null );
		}
				
		

	}
		
	
		/// <summary>
		/// The fraction is the share of hood hp lost: 50 of 50 left gives 0, 25 gives 0.5, 0 gives
		/// 1. A SetArrayDamage result of 1 or more for the Hood_dmg list requests the hood break.
		/// </summary>
		private void UpdateForward()
	{
		float fDamage = 1.0f - fHpHood / fHpMaxHood;
		
	
		
		SetArrayDamage( fDamage, listBumperForward );
		int	iMaxDamage = SetArrayDamage( fDamage, listForward );
		SetArrayDamage( fDamage, listHood );
		SetArrayDamage( fDamage, listWheelForward );
		
	
		
		if( iMaxDamage >= 1 )
		{
			bNeedBreakHood = true;
		}	
		
	}
	
	/// <summary>
	/// Same as UpdateForward but for the trunk pool, with the Trunk_dmg list result deciding the
	/// trunk break.
	/// </summary>
	private void UpdateBack()
	{
		
		float fDamage = 1.0f - fHpTrunk/ fHpMaxTrunk;
		
		SetArrayDamage( fDamage, listBumperBack );
		int iMaxDamage = SetArrayDamage( fDamage, listBack );
		
		SetArrayDamage( fDamage, listTrunk );
		
		SetArrayDamage( fDamage, listWheelBack );
		
		if( iMaxDamage >= 1 )
		{
			bNeedBreakTrunk = true;
		}
		
		
	}
	
	/// <summary>
	/// Uses body hp against config.hp. The doors break only at a Body_dmg result of 2 or more, a
	/// higher threshold than the hood and trunk use.
	/// </summary>
	private void UpdateBody()
	{
		float fDamage = 1.0f - fHp/ config.hp;
		
		int	iMaxDamage = SetArrayDamage( fDamage, listBody );
		
		SetArrayDamage( fDamage, listDoorBL );
		SetArrayDamage( fDamage, listDoorBR );
		
		
		SetArrayDamage( fDamage, listDoorFL );
		SetArrayDamage( fDamage, listDoorFR );
		
		SetArrayDamage( fDamage, listLight );
		

		

		
		if( iMaxDamage >= 2 )
		{
			bNeedBreakDoors = true;
		}
		
	}
	
	
	
	/// <summary>
	/// Removes the hinges and forwarding components from the door variants, then unparents each
	/// whole door and hands it to game.PushCarObject. Clearing the lists makes later calls return
	/// early.
	/// </summary>
	private	void	BreakDoors()
	{
		bNeedBreakDoors = false;
		if( listDoorBL.Count == 0 )
			return;

		
		CItemPoliciaPart c_item ;
			
			
		foreach( GameObject o in listDoorBL )
		{
			
				if( null != o.hingeJoint )
				{
					GameObject.Destroy( o.hingeJoint );
				}
			

			c_item = o.GetComponent<CItemPoliciaPart>();
			
			
			GameObject.Destroy( c_item );
		}
		
		foreach( GameObject o in listDoorBR )
		{
					
			if( null != o.hingeJoint )
			{
				GameObject.Destroy( o.hingeJoint );
			}
			
			
			c_item = o.GetComponent<CItemPoliciaPart>();
			
			
			GameObject.Destroy( c_item );
		}
		
		foreach( GameObject o in listDoorFL )
		{
		
			if( null != o.hingeJoint )
			{
				GameObject.Destroy( o.hingeJoint );
			}
			
					
			c_item = o.GetComponent<CItemPoliciaPart>();
			
			
			GameObject.Destroy( c_item );
			
		}
		
		foreach( GameObject o in listDoorFR )
		{
					
			
			if( null != o.hingeJoint )
			{
				GameObject.Destroy( o.hingeJoint );
			}
			
			
			
			c_item = o.GetComponent<CItemPoliciaPart>();
			
			
			GameObject.Destroy( c_item );
			
		}
		
		
		
		
		foreach( GameObject o in listDoors )
		{
			o.transform.parent = null;
			GameObject.Destroy( o.hingeJoint );
			GameObject.Destroy( o.GetComponent<CItemPoliciaPart>() );
			game.PushCarObject( o);
		}
		
		
		
		listDoors.Clear();
		
		
		listDoorBL.Clear();
		listDoorBR.Clear();
		
		listDoorFL.Clear();
		listDoorFR.Clear();
				
	}
	
	/// <summary>
	/// Removes the forwarding component from each hood cover so hits there stop reaching the car,
	/// then detaches goHood. Clearing listHood makes this run once.
	/// </summary>
	private	void	BreakHood()
	{
		bNeedBreakHood = false;
		if( listHood.Count == 0 )
			return;
		
		CItemPoliciaPart c_item ;
		
		foreach( GameObject o in listHood)
		{
			if( null == o )
			{
				continue;
			}
			
			c_item = o.GetComponent<CItemPoliciaPart>();
		
			if( null != c_item )
				GameObject.Destroy(c_item);
			
		}
		
		
		
		
		goHood.transform.parent = null;
			
		GameObject.Destroy( goHood.hingeJoint );
		GameObject.Destroy( goHood.GetComponent<CItemPoliciaPart>() );
		game.PushCarObject( goHood);
		
		listHood.Clear();
		
		
	}
	
	
	/// <summary>
	/// Same as BreakHood for the trunk covers and goTrunk.
	/// </summary>
	private	void	BreakTrunk()
	{
		bNeedBreakTrunk = false;
		if( listTrunk.Count == 0  )
			return;		
		
		
		CItemPoliciaPart c_item ;
		
		foreach( GameObject o in listTrunk)
		{
			if( null == o )
			{
				continue;
			}
			
			c_item = o.GetComponent<CItemPoliciaPart>();
			
			if( null != c_item )
				GameObject.Destroy(c_item);

		}
		
		
		
		goTrunk.transform.parent = null;
		GameObject.Destroy( goTrunk.hingeJoint );
		GameObject.Destroy( goTrunk.GetComponent<CItemPoliciaPart>() );
		game.PushCarObject( goTrunk);
		
		listTrunk.Clear();
		
	}
	
	/// <summary>
	/// Detaches only active variants: each loses its forwarding component, is unparented and is
	/// passed to game.PushCarObject. The list is not cleared.
	/// </summary>
	private void BreakArray( List<GameObject> _list )
	{
		
		CItemPoliciaPart c_item ;
		
		foreach( GameObject o in _list)
		{
			if( o.active )
			{
				c_item = o.GetComponent<CItemPoliciaPart>();
				GameObject.Destroy(c_item);
				
				
				o.transform.parent = null;
				
				game.PushCarObject( o);
			}
		}			
	}
	
	
	/// <summary>
	/// Restarts physics in a zone from 100 units left to 100 units right of the body, reports the
	/// kill, then destroys the root with its remaining children.
	/// </summary>
	private void BreakItems()
	{
		BreakHood();
		BreakTrunk();
		BreakDoors();
		BreakArray( listBumperBack );
		BreakArray( listBumperForward );		

		
		BreakArray( listWheelForward );
		BreakArray( listWheelBack );
		BreakArray( listLight );
		

		
		game.PhysicZoneRestart( goBody.gameObject.transform.position.x-100, goBody.gameObject.transform.position.x+100,goBody.gameObject.transform.position.y );
	
		CGame.me.OnKillCar();
		
		GameObject.DestroyObject(gameObject);
	}
	
	
	private static Dictionary<string,int>	s;
	
	/// <summary>
	/// Damage from another item is scaled by game.material.GetDamage for the two materials.
	/// Example: 10 with a factor of 1.5 becomes 15.
	/// </summary>
	public override void OnDamage( float fDamage, CItemBase _from , GameObject _to, Collider _toco )
	{				
		
		if( fHp == -1)
			return;

		// Self-damage from _Collision passes here too, so it counts again only after damage from
		// some other source.
		if( null != _from && _from == itemLastDamage)
		{
			return;
		}
		
		if( null != _from && _from != this)
		{
			fDamage *= game.material.GetDamage( _from.idMaterial, idMaterial );
		}
		
		
		itemLastDamage = _from;
		
		
		// Without a collider the hit goes to the body. Otherwise the hit object picks the pool,
		// and unknown objects fall back to the body. Only body hits show a damage number.
		if( _toco == null)
		{
			fHp -=fDamage;
			
			if( fDamage > 0 )
			{
				CGame.me.PlayDamage( (int) fDamage, GetCenterObject().transform.position );
			}
			
		} else if( IsBody ( _toco.gameObject )	)
		{	
			fHp -=fDamage;
			
			

			
			
			if( fDamage > 0 )
			{
				CGame.me.PlayDamage( (int)fDamage, GetCenterObject().transform.position );
			}
			
		} else
		if( IsForward ( _toco.gameObject ) )
		{
			fHpHood -= fDamage;
			
			
		} else
		if( IsBack( _toco.gameObject ))
		{
			fHpTrunk -= fDamage;
			
			
		} else 
		{
			fHp -= fDamage;
		}
		
		
		
		
		// Clamping keeps the hood and trunk fractions at most 1.
		if( fHpHood < 0f )
		{
			fHpHood = 0f;
		}
		
		if( fHpTrunk < 0f )
		{
			fHpTrunk = 0f;
		}
		

		
		// Body death hands the breakup to Update and skips the visual updates.
		if( fHp <= 0f)
		{	
			bNeedbreakItems = true;
			fHp = -1;
			return;
		} 
	
		
		UpdateBack();
		UpdateBody();
		UpdateForward();
		
		
	}

	
}
