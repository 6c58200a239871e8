/*
 * Assembles a two-part vehicle from a prefab hierarchy and runs its physics lifecycle. Init scans
 * all child transforms, adds a back-part component to the Frame child and a forward-part component
 * to the Cabine child, and gives the forward part the doors and a link to the back. The Cabine
 * rigidbody is the body that crane attachment, drops and the settle timer act on. Each frame, once
 * off the crane, a countdown makes the cabine and door rigidbodies kinematic, and PhysicRestart
 * starts it again. The parts report their destruction through BreakBack and BreakForward, and the
 * trunk is flagged for removal once both are gone.
 */
using UnityEngine;
using System.Collections.Generic;
	
public class CItemTrunk :CItemBase
{
	public bool bPowerDamage =true;
	/// <summary>
	/// Countdown in seconds until the cabine and doors are frozen; it starts at the config drop
	/// time and PhysicRestart raises it to at least the restart time.
	/// </summary>
	public	float fPhysicStopTime=0f;
	/// <summary>
	/// Every object in the hierarchy, including this root; IsMyPart and RestartPartPhysic use it.
	/// </summary>
	public	List<GameObject> 	listParts=new List<GameObject>();
	private GameObject 	goCabine;
	private GameObject 	goFrame;
	/// <summary>
	/// True while hinged to the crane; it pauses the settle countdown and makes the forward part
	/// treat contacts as magnet hits.
	/// </summary>
	public 	bool 	bConnected=false;
	
	public	CItemTrunkForward partForward;	
	public	CItemTrunkBack partBack;
	
	/// <summary>
	/// Cleared when the countdown runs out, so ProcessPhysic does nothing until PhysicRestart sets
	/// it again.
	/// </summary>
	public bool bPhysicProcess=true;
	
	public override bool Init(CItemConfig _config)
	{
		config=_config;
		idMaterial=game.material.GetIDByName(config.sPhysicMaterial);
		
		fPhysicStopTime=_config.fPhysicDropTime;
		gameObject.name="trunk";
		List<GameObject> listDoors=new List<GameObject>();
		// GetComponentsInChildren includes this object's own transform, so the root also goes into
		// listParts and is skipped later when materials are applied.
		Transform[] list=gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform tr in list)
		{
			GameObject go=tr.gameObject;
			if (null==go)continue;
			listParts.Add(go);
			switch(go.name)
			{
			case "Cabine":
				goCabine=go;
				break;
			case "Frame":
				goFrame=go;
				break;
			case "Cowl_1":case "Cowl_2":case "Door_1":case "Door_2":
				listDoors.Add(go);
				break;
			default:
				break;
			}
		}
		// Only the cabine is checked. Returning false here happens before any part component is
		// added.
		if (null== goCabine)
		{
			Debug.LogError("cabine dont found");
			return false;
		}
		// The back is created first so it can be handed to the forward part below.
		CItemTrunkBack back=  goFrame.AddComponent<CItemTrunkBack>();
		partBack=back;
		back.game=game;
		back.trunk=this;
		back.Init();
		
		Rigidbody cabinePhysic=goCabine.rigidbody;
		if (null==cabinePhysic)
			cabinePhysic=goCabine.AddComponent<Rigidbody>();
		
		cabinePhysic.useGravity=true;
		cabinePhysic.mass=config.mass;
		
		CItemTrunkForward forward=goCabine.AddComponent<CItemTrunkForward>();
		partForward=forward;
		forward.trunk=this;
		forward.game=game;
		forward.back=back;	
		
		forward.listDoors=listDoors;
		forward.Init();
		
		string sMaterial=	config.sMatrial;
		// An empty material name keeps the prefab's own materials.
		if (sMaterial==string.Empty)return true;
		Material mat=Resources.Load(sMaterial) as Material;
		
		// A missing material is only logged, and the loop below still runs with the null result.
		if (mat==null)print ("material "+sMaterial+" dont found");
		
		for(int n=0;n<list.Length;n++)
		{
			GameObject go=list[n].gameObject;
			if (go==gameObject)continue;
			if (go.renderer==null)continue;
			go.renderer.material=mat;
		}
		
		return true;
		
	}
	public override void ConnectToCrane(GameObject goCrane)
	{
		bConnected=true;
		// The hinge swings about the local Z axis. It is limited to 15 degrees either way with no
		// bounce and anchored at a fixed local offset on the cabine.
		HingeJoint joint=goCabine.AddComponent<HingeJoint>();
		joint.useLimits=true;
		JointLimits limits;
		limits=new JointLimits();
		limits.min=-15f;
		limits.minBounce=0;
		limits.max=15;
		limits.maxBounce=0;
		joint.limits=limits;		
		joint.axis=new Vector3(0f,0f,1f);
		Vector3 vAnchor=new Vector3(30.0f,110.0f,0f);
		
		joint.anchor=vAnchor;
		joint.connectedBody=goCrane.rigidbody;
	}
	/// <summary>
	/// Removes the crane hinge and freezes the cabine as kinematic where it is.
	/// </summary>
	public override void TouchControl() 
	{
		bConnected=false;
		HingeJoint joint=goCabine.GetComponent<HingeJoint>();
		if (joint)Destroy(joint);
		
		goCabine.rigidbody.isKinematic=true;
	}
	/// <summary>
	/// On a full-power drop the cabine gets a downward push of the config force, and bPowerDamage
	/// stays set so that the first crash deals damage_max.
	/// </summary>
	public override void Drop(bool bFullPower)
	{
		bPowerDamage=bFullPower;
		PhysicRestart();
		goCabine.rigidbody.isKinematic=false;
		goCabine.rigidbody.useGravity=true;
		
		if (bFullPower)
			goCabine.rigidbody.AddForce(0,-config.force,0);
	}
	void Start ()
	{
	}
	void Update ()
	{
		ProcessPhysic();
	}
	/// <summary>
	/// The back part calls this when it is destroyed. It unlinks the back from the forward part,
	/// notifies the game, and marks the trunk for removal if the forward part is already gone.
	/// </summary>
	public	void 	BreakBack()
	{
		if(partForward!=null)partForward.back=null;
		partBack=null;
		if (partForward==null)
			bNeedKill=true;
		CGame.me.OnKillCar();	
	}
	public void BreakForward()
	{
		partForward=null;
		if (partBack==null)
			bNeedKill=true;	
	}
	public override GameObject GetCenterObject()
	{
		if (null!= partForward)
			return partForward.listCabine[0];
		return gameObject;
	}
	private	void 	ProcessPhysic()
	{
		if (bConnected) return;
		if (!bPhysicProcess)return;
		fPhysicStopTime-=Time.smoothDeltaTime;
		if (fPhysicStopTime<= 0)
		{
			if (null!=partForward)
			{
				foreach(GameObject o in partForward.listDoors)
				{
					if(null==o.rigidbody)continue;
					o.rigidbody.isKinematic=true;
				}
			}
			goCabine.rigidbody.isKinematic=true;
			bPhysicProcess=false;
		}
	}
	public override 	void PhysicRestart()
	{
	// The timer can only grow here. With a restart time of 2, a remaining 0.5 becomes 2, while 5
	// stays 5.
	if (fPhysicStopTime<config.fPhysicRestartTime)fPhysicStopTime=config.fPhysicRestartTime;
	bPhysicProcess=true;
		goCabine.rigidbody.isKinematic=false;
		goCabine.rigidbody.useGravity=true;
		if (null!=partForward)
		{
			foreach(GameObject o in partForward.listDoors)
			{
				if(null==o.rigidbody)continue;
				o.rigidbody.isKinematic=false;
				o.rigidbody.useGravity=true;
			}
		}
	}
	/// <summary>
	/// Calls PhysicRestart on the first CItemBase found on each recorded object, such as the root
	/// trunk and the two part components.
	/// </summary>
	public void		RestartPartPhysic()
	{
		foreach(GameObject o in listParts)
		{
			if (null==o)continue;
			CItemBase item=o.GetComponent<CItemBase>();
			if (null==item)continue;
			item.PhysicRestart();
		}
	}
	public bool			IsMyPart(GameObject g)
	{
		foreach( GameObject go in listParts)
		{
			if (g==go)return true;
		}
		return false;
	}
}
