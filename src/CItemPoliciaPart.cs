/*
 * Added by CItemPolicia.Init to each child, so damage, physics restarts and collisions on any part
 * reach the car's root item; with no rootItem, calls do nothing.
 */
using UnityEngine;

public class CItemPoliciaPart : CItemBase {
	
	public	CItemPolicia	rootItem;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void OnDamage( float fDamage, CItemBase _from, GameObject _to, Collider _toco  )
	{
		
		
		if( null != rootItem)
			rootItem.OnDamage( fDamage,_from, _to,_toco );
	}
	
	public override void PhysicRestart()
	{
		if( null != rootItem)
			rootItem.PhysicRestart(  );
	}
	
	void OnCollisionEnter( Collision _ci )
	{
		if( null != rootItem)
			rootItem._Collision( _ci);
	}
}
