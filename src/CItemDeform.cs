/*
 * Shows one child model at a time to reflect damage. Init collects the direct children, and
 * SetModelByHp enables the one picked from remaining hp, restarting physics nearby when the pick
 * changes.
 */
using UnityEngine;

public class CItemDeform : CItem
{
	private GameObject[] subGO;
	
	int iOldSelect = -1;

	public override bool Init(CItemConfig _config)
	{
		bool ret = base.Init(_config);
		
		int num = transform.GetChildCount();
		subGO = new GameObject[num];
		for( int i=0; i<num; i++)
		{
			subGO[i] = transform.GetChild(i).gameObject;
		}
		
		SetModelByHp();
	
		return ret;
	}
	
	
	public override void Release()
	{
		for ( int i=0; i<subGO.Length; i++)
		{
			subGO[i].active =  false;
		}

		base.Release();
	}
	
	protected override void SetModelByHp()
	{
		float len = fHp / config.hp;
		// Full hp picks child 0; with 4 children, half hp gives 4-2 = 2, and zero hp gives 4,
		// clamped to 3.
		int i = (int)( len * subGO.Length );
		i = subGO.Length - i;
		if(i<0){ i = 0;	}
		if( i>=subGO.Length ){ i = subGO.Length-1; }
		
		for ( int j=0; j<subGO.Length; j++)
		{
			subGO[j].active = ( j==i );
		}
		
		if( iOldSelect != -1 && iOldSelect != i )
		{
			game.PhysicZoneRestart( transform.position.x-100, transform.position.x+100, transform.position.y-30 );
		}
		
		iOldSelect = i;
	}
}
