/*
 * Sits on each car child piece and, while caddilac is set, forwards damage, physics restarts and
 * collisions to the owning car.
 */
using UnityEngine;

public class CItemCadillacPart : CItemBase
{
    public CItemCadillac caddilac;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public override void OnDamage(float fDamage, CItemBase _from, GameObject _to, Collider _toco)
    {
        // The car's Break methods destroy this component on pieces they detach.
        if (null != caddilac)
        {
            caddilac.OnDamage(fDamage, _from, _to, _toco);
        }
    }
    public override void PhysicRestart()
    {
        if (null != caddilac)
        {
            caddilac.PhysicRestart();
        }
    }

    void OnCollisionEnter(Collision _ci)
    {
        if (null != caddilac)
        {
            caddilac._Collision(_ci);
        }
    }
}
