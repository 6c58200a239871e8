/*
 * Sits on each car part pivot and passes hits, physics wake-ups and collisions on to its CItemCar,
 * doing nothing when none is set.
 */
using UnityEngine;

public class CItemCarItem : CItemBase
{
	public CItemCar car;
	public override void Release()
	{

	}
	public override void OnDamage(float fDamage,CItemBase _from,GameObject _to,Collider _toco)
	{
		if (car)
		{
			car.OnDamage(fDamage, _from, _to, _toco);
		}
	}
	public override void PhysicRestart()
	{
		if (car)
		{
			car.PhysicRestart();
		}
	}

	void OnCollisionEnter(Collision _ci)
	{
		if (car != null)
		{
			car._Collision(_ci);
			car.PlayFxDust(_ci.contacts[0].point);
		}
	}
}
