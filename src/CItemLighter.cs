/*
 * Sets fire to any CItemBase it hits while physics runs; Release plays the destroy sound only on
 * its first call, then hides the object.
 */
using UnityEngine;

public class CItemLighter : CItem
{
	public override void Release()
	{
		if( !bNeedKill )
		{
			PlaySoundDestroy( transform.position );
		}
		
		bNeedKill = true;
		
		gameObject.active = false;
	}
	
	void OnCollisionEnter(Collision _ci) 
	{
		if( ! bNeedKill )
		{
			if(bPhysicProcess)
			{
				CItemBase cb = _ci.gameObject.GetComponent<CItemBase>();
				if( cb!=null )
				{
					cb.OnFire();
				}
			}
		}
	}
}
