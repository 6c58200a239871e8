using UnityEngine;

/// <summary>
/// One-shot effect: like CSound, it destroys its object once the effect is over, after a fixed life.
/// </summary>
public class CFx : MonoBehaviour 
{
	public float fLifeTime = 3.0f;
	
	// Update is called once per frame
	void Update () 
	{
		fLifeTime -= Time.deltaTime;
		if (fLifeTime <= 0)
		{
			DestroyObject(gameObject);
		}
	}
}
