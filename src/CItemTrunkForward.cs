/*
 * Drives the front of the trunk: damage, visible wear and collision handling. Start sorts the
 * children into cabine and nose damage variants, top and bottom pipes and other loose parts, then
 * shows the first variant of each. Init gives the cabine and the nose equal hp pools from the
 * config. While the trunk hangs from the crane, collisions count magnet contacts. Otherwise they
 * wake outside objects, or, when this trunk is the flying item, damage what was hit and charge
 * self-damage. OnDamage routes each hit to the back, cabine or nose by collider, shows the
 * matching variant and sheds doors and pipes as wear grows. BreakItems scatters everything and
 * notifies the trunk.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemTrunkForward : CItemBase
{
	public CItemTrunkBack back;
	public float fHpMax;
	public float fHpNoseMax;
	public float fHp=1f;
	public float fNoseHp=1f;	
	public CItemTrunk trunk;
	
	/// <summary>
	/// Damage variants in hierarchy order; SetCabine leaves only the selected one active.
	/// </summary>
	public	List<GameObject> 	listCabine=new List<GameObject>();
	public	List<GameObject> 	listNose=new List<GameObject>();
	public	List<GameObject> 	listDoors=new List<GameObject>();
	public	List<GameObject> 	listPipeTop=new List<GameObject>();
	public	List<GameObject> 	listPipeBottom=new List<GameObject>();
	public	List<GameObject> 	listOther=new List<GameObject>();
	private	int	iCabineState=0;
	private	int	iNoseState=0;
	/// <summary>
	/// The first object touched while on the crane; a later contact with any different object loses
	/// the level.
	/// </summary>
	private	GameObject	goLastConnectDamage;
	private	CItemBase	itemLastDamage;
	private bool	bBrekedItems=false;
	
	void Start ()
	{
		Transform[] list=transform.GetComponentsInChildren<Transform>();
		GameObject go;
		foreach (Transform tr in list)
		{
			go=tr.gameObject;
			if (null==go)continue;
			switch(go.name)
			{
			case "Cabin_1":
			case "Cabin_2":
			case "Cabin_3":
			case "Cabin_4":
				listCabine.Add(go);
				break;
 			case "Nose_1":
			case "Nose_2":
			case "Nose_3":
			case "Nose_4":
				listNose.Add(go);
				break;
			case "Pipe_1":
			case "Pipe_2":
				listPipeTop.Add(go);
				break;
			case "Pipe_3":
			case "Pipe_4":
				listPipeBottom.Add(go);
				break;
			case "Axe_1":
			case "Wheel_1":
			case "Wheel_2":
			case "Tank_1":
			case "Tank_2":
			case "Chest_1":
			case "Chest_2":
				listOther.Add(go);
				break;
			}
		}
		SetNose(0);
		SetCabine(0);
	}
	public	void	Init()
	{
	
		 // The hp is truncated to a whole number, and the cabine and nose start with that same
		 // pool and maximum.
		 fHp=fHpMax=(int)trunk.config.hp;
		 fNoseHp=fHp;
		 fHpMax=fHpNoseMax=fHp;
		idMaterial=trunk.idMaterial;
	}
	void	SetCabine(float 	f)
	{
		if (listCabine.Count==0)return;
		// Maps wear from 0 to 1 onto an index. Example: with four variants, wear 0.5 gives
		// (int)(3*0.5)=1, the second variant; only a wear of 1 reaches the last.
		int n=(int)((listCabine.Count-1)*f);
		int nCounter=0;
		iCabineState=n;
		foreach (GameObject go in listCabine)
		{
			go.active=(n==nCounter);
			nCounter++;
		}
	}
	void	SetNose(float 	f)
	{
		if (listNose.Count==0)return;
		int n=(int)((listNose.Count-1)*f);
		int nCounter=0;
		iNoseState=n;
		foreach (GameObject go in listNose)
		{
			go.active=(n==nCounter);
			nCounter++;
		}
	}
	void	Update()
	{

	}
	void OnCollisionEnter	(Collision	_ci)
	{		
		_Collision(_ci);		
	}
	public void _Collision(Collision	_ci)
	{		
		bool	bConnect=false;
		if (null!=trunk)bConnect=trunk.bConnected;
		if (bConnect)
		{
			// Contacts with the back planes are ignored while hanging.
			if(_ci.gameObject.name=="Plane_back"||_ci.gameObject.name=="Plane_backk")return;
			if (	goLastConnectDamage==_ci.gameObject)
			{
				return;
			}
			game.PlayFxMagnet();
			// The first contact only plays the magnet effect and is remembered; later contacts
			// with the same object are ignored above.
			if (null==goLastConnectDamage)
			{	
				goLastConnectDamage=_ci.gameObject;
				return;
			}

			game.LevelLost();
			return;
		}
		// bCrashCar is true when this trunk is the game's flying item; only then does it damage
		// what it hits and itself. Otherwise, contact with an object outside the trunk wakes
		// physics.
		bool	bCrashCar=trunk==trunk.game.flyItem;
		if (trunk!=trunk.game.flyItem)
		{
			GameObject go=_ci.contacts[0].otherCollider.gameObject;
			if(!trunk.IsMyPart(go))
			{
				trunk.PhysicRestart();
				trunk.RestartPartPhysic();
			}
		}
		else 
			trunk.PlaySoundContact(_ci.contacts[0].point);		
		CItemBase 	item=_ci.gameObject.GetComponent<CItemBase>();
		if (item!=null)
		{
			if (bCrashCar)
			{
				// The first crash after a full-power drop deals damage_max; clearing the flag
				// makes later crashes deal normal damage.
				if (trunk.bPowerDamage)
				{
				item.OnDamage(trunk.config.damage_max,trunk,_ci.gameObject,_ci.contacts[0].otherCollider);
					trunk.bPowerDamage=false;
				}
				else
				item.OnDamage(trunk.config.damage,trunk,_ci.gameObject,_ci.contacts[0].otherCollider);
				
			}
			item.PhysicRestart();
		}
		if (bCrashCar)
			OnDamage(trunk.config.damage_self,this,gameObject,null);
	}
	public	bool	IsCabine(GameObject _go)
	{
		foreach (GameObject go in listCabine)
		{
			if (go==_go)return true;
		}
		foreach (GameObject go in listPipeTop)
		{
			if (go==_go)return true;
		}
		
		return false;
	}
	public	bool	IsNose(GameObject _go)
	{
		foreach (GameObject go in listNose)
		{
			
			if (go==_go)return true;
		}
		foreach (GameObject go in listPipeBottom)
		{
			if (go==_go)return true;
		}
		
		return false;	
	}
	public	bool	IsBack(GameObject g)
	{
	if (null!=back)	return back.IsMyItem(g);
		return false;
	}
	public override	void	OnDamage(float 	fDamage,CItemBase _from,GameObject	_to,Collider	_toco)
	{
		if(fHp==-1)return;
		// A second hit in a row from the same source is ignored; the source is stored just below.
		if ((null != _from)&&(_from == itemLastDamage))return;
		if ((null != _from)&&(_from!=this))
		{
			fDamage*=	game.material.GetDamage(_from.idMaterial,idMaterial);
		}
		itemLastDamage=_from;
		// A hit with no collider goes to the cabine. A collider on neither list changes no hp but
		// still refreshes the visuals.
		if (null!=_toco)
		{
			if (IsBack(_toco.gameObject))
			{
				back.OnDamage(fDamage,_from,_to,_toco);
				return;
			}
			if (IsCabine(_toco.gameObject))
			{
				fHp-=fDamage;
			}
			else if (IsNose(_toco.gameObject))
			{
				fNoseHp-=fDamage;
			}
		}
		else fHp-=fDamage;
		if (fHp<=0f)
		{
			BreakItems();
			fHp=0;
			return;
		}
		// Nose hp is clamped so that nose wear never goes above 1. Cabine hp at or below zero has
		// already broken the front above.
		if (fNoseHp<0)fNoseHp=0;
		// Example: a maximum of 100 and hp 40 give wear 0.6, which with four variants is index 1.
		// Any non-zero index sheds the doors, a non-zero cabine index also sheds the top pipes,
		// and index 2 or more sheds the bottom pipes.
		SetCabine(1f-fHp/fHpMax);
		SetNose(1f-fNoseHp/fHpNoseMax);
		if ((iNoseState!=0)||(iCabineState!=0))BreakDoor();
		if (iCabineState!=0)BreakPipeTop();
		
		if ((iNoseState>1)||(iCabineState>1))BreakPipeBottom();
		
	}
	void	BreakPipeTop()
	{
		if (listPipeTop.Count==0)return;
		foreach (GameObject go in listPipeTop)
		{
			go.transform.parent=null;
			game.PushCarObject(go);
		}
		listPipeTop.Clear();
	}
	void	BreakPipeBottom()
	{
		if (listPipeBottom.Count==0)return;
		foreach (GameObject go in listPipeBottom)
		{
			go.transform.parent=null;
			game.PushCarObject(go);
		}
		listPipeBottom.Clear();
	}
	void	BreakItems()
	{	
		
		Debug.Log("BreakItems ffffffffffffffffffffffffffff");
		// This guard makes the scoring and scattering happen only once.
		if (bBrekedItems)return;	
		bBrekedItems=true;
		game.AddScore(trunk.config.score,gameObject.transform.position );
		trunk.PlaySoundDestroy(gameObject.transform.position);
		if (listCabine.Count>0)
		{
			if(listCabine[0]!=null)
			{					
			game.PhysicZoneRestart	(listCabine[0].transform.position.x-100,listCabine[0].transform.position.x+100,listCabine[0].transform.position.y-50 );
			}
		}		
		BreakDoor();
		BreakPipeBottom();
		BreakPipeTop();
		// Cabine variants are destroyed, while only the visible nose variant is thrown loose.
		foreach (GameObject go in listCabine)
		{
			DestroyObject(go);
		}
		listCabine.Clear();
		foreach (GameObject go in listNose)
		{
			if (go.active)
			{
				go.transform.parent=null;
				game.PushCarObject(go);
			}
			else
			{
				DestroyObject(go);
			}
		}
		listNose.Clear();
		foreach (GameObject go in listOther)
		{
			go.transform.parent=null;
			game.PushCarObject(go);
		}
		// The trunk is told after every piece has been handled.
		trunk.BreakForward();
	}
	void	BreakDoor()
	{
		if (listDoors.Count==0)return;
		foreach (GameObject go in listDoors)
		{
			// The door's hinge is removed before the door is unparented and handed to the game.
			if (null!=go.hingeJoint)Destroy(go.hingeJoint);
			go.transform.parent=null;
			game.PushCarObject(go);
		}
		listDoors.Clear();
	}
}
