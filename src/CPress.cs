/*
 * Pushes a rigidbody press downward with a large force each frame and tracks the lowest height it
 * reaches. Once it sits more than 10 units above that low point it turns kinematic, until
 * StartPress releases it. Any object with CItemBase that it hits takes 10000 damage and restarts
 * its physics.
 */
using UnityEngine;

public class CPress : MonoBehaviour 
{
	float fMinY = 0;
	// Use this for initialization
	void Start () 
	{
		fMinY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		rigidbody.AddForce (0, -10000000, 0);
		if (fMinY > transform.position.y) fMinY = transform.position.y;
		else
		{
			float fDist = transform.position.y - fMinY;
			if (fDist > 10.0f) rigidbody.isKinematic = true;
		}
	}
	public void StartPress()
	{
		rigidbody.isKinematic = false;
	}
	
	void OnCollisionEnter(Collision _ci)
	{
		CItemBase ib = _ci.gameObject.GetComponent<CItemBase>();
		if(ib != null) 
		{
			ib.OnDamage(10000, null, gameObject, _ci.contacts[0].otherCollider);
			ib.PhysicRestart();
		}
	}
}
