/*
 * Burns for three seconds of smoothed frame time while still breaking and simulating, then
 * releases itself, marks itself for killing and pushes smoke where it stood.
 */
using UnityEngine;

public class CItemFiery : CItem
{
	float fTimeFiery = 3;
	
	
	void Update()
	{
		if( bNeedKill ) return;
		
		if( fTimeFiery!=0 ) fTimeFiery-=Time.smoothDeltaTime;
		if( fTimeFiery < 0 )
		{
			Vector3 pos = new Vector3( gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z );
			
			fTimeFiery = 0;
			Release();
			bNeedKill = true;
			
			CGame.me.PushSmoke( pos, CSmoke.TYPE_WHILE );
		}
		else
		{
			ProcessBreak();
			ProcessPhysic();
		}
		
		
	}
	
	
	
	
}
