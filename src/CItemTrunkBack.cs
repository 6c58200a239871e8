/*
 * Tracks hit points for the rear of the trunk and breaks it apart. On Start it records every child
 * object and marks the rear wheels and the lock as pieces that can fall off one at a time. Init
 * copies the config hp and the material from the trunk and must run before any damage arrives.
 * Each accepted hit scales the damage by the material pair and detaches one random breakable
 * piece. At zero hp the back scatters all recorded objects, tells the trunk through BreakBack and
 * destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemTrunkBack : CItemBase
{
	public float fHpMax;
	/// <summary>
	/// Set to -1 once broken; OnDamage returns early on that value, so BreakItems runs only once.
	/// </summary>
	public float fHp=1f;
	public CItemTrunk trunk;
	public	List<GameObject> 	listObjects=new List<GameObject>();
	/// <summary>
	/// Pieces that may fall off one by one; each of them is also in listObjects.
	/// </summary>
	public	List<GameObject> 	listToBreak=new List<GameObject>();
	private	CItemBase	itemLastDamage;
	
	void Start ()
	{	
		GameObject go;
		Transform[] list=gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform tr in list)
		{
			go=tr.gameObject;
			if (null==go)continue;
			switch(go.name)
			{
			case "Wheel_3":
			case "Wheel_4":
			case "Wheel_5":
			case "Wheel_6":
			case "Lock":
				listToBreak.Add(go);
				listObjects.Add(go);
				break;
			default:
				listObjects.Add(go);
				break;
			}
		}
	}
	public	void	Init()
	{		
		 fHp=fHpMax=trunk.config.hp;	
			idMaterial=trunk.idMaterial;
	}
	void 	OnCollisionEnter(Collision _ci)
	{
		_Collision(_ci);
	}
	public void 	_Collision(Collision _ci)
	{
	}
	public	bool	IsMyItem(GameObject	g)
	{
		foreach (GameObject go in listObjects)
		{
			if (go==g)return true;
		}
		return false;
	}
	void	Update()
	{

	}
	public override	void	OnDamage(float 	fDamage,CItemBase _from,GameObject	_to,Collider	_toco)
	{
		if(fHp==-1)return;
		// The same source hitting twice in a row is ignored. itemLastDamage is never assigned
		// here, though, so no hit is filtered.
		if ((null != _from)&&(_from == itemLastDamage))return;
		if ((null != _from)&&(_from!=this))
		{
			// Damage a part deals to itself is not scaled; otherwise the material pair gives the
			// multiplier.
			fDamage*=	game.material.GetDamage(_from.idMaterial,idMaterial);
		}
		
		fHp-=fDamage;
		BreakRandomItem();
		if (fHp<=0)
		{
			fHp=-1;
			BreakItems();
		}
	}
	
	
	void 	BreakRandomItem()
	{
		if (listToBreak.Count==0)return;
		// With int arguments Random.Range excludes the upper bound. Example: with 5 pieces and
		// n=2, the third piece is detached and the other four become the new list.
		int n=Random.Range(0,listToBreak.Count);
		int nCounter=0;
		List<GameObject> list=new List<GameObject>();
		foreach (GameObject go in listToBreak)
		{
			if (nCounter==n)
			{				
				go.transform.parent=null;
				game.PushCarObject(go);
			}
			else 
				list.Add(go);
			nCounter++;
		}
		listToBreak=list;
	}
	
	void	BreakItems()
	{
		game.AddScore(trunk.config.score,gameObject.transform.position );

		trunk.PlaySoundDestroy(gameObject.transform.position);
	// Sends the game a span of 80 units either side of this object and a height 50 units below it,
	// where physics is restarted.
	game.PhysicZoneRestart	(gameObject.transform.position.x-80,gameObject.transform.position.x+80,gameObject.transform.position.y-50 );
		foreach (GameObject go in listObjects)
		{
			if (null==go)continue;
			go.transform.parent=null;
			game.PushCarObject(go);
		}
		listObjects.Clear();
		// The trunk is notified before this object is destroyed.
		trunk.BreakBack();
		DestroyObject(gameObject);
	}
}
