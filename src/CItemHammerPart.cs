/*
 * Added to each car child by CItemHammer.Init; forwards damage, physics restarts and collisions to
 * rootItem so the whole car acts as one item, and does nothing while rootItem is unset.
 */
using UnityEngine;

public class CItemHammerPart : CItemBase 
{
	public CItemHammer rootItem;
	
	
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	public override void OnDamage( float fDamage, CItemBase _from, GameObject _to, Collider _toco )
	{
		if( null != rootItem )
		{
			rootItem.OnDamage(fDamage,_from, _to, _toco );
		}
	}
	
	public override void PhysicRestart()
	{
		if( null != rootItem )
		{
			rootItem.PhysicRestart();
		}
	}
	
	void OnCollisionEnter(Collision _ci) 
	{
		if( null != rootItem )
		{
			rootItem._Collision(_ci);
		}
	}
	
}
