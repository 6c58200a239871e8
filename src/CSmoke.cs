/*
 * Moves a smoke object upward at fUpSpeed while a sideways push in fLeftSpeed decays toward zero
 * at 200 units per second. Above height 600 it notifies CGame and sets bNeedKill. Setting bControl
 * freezes all of this movement.
 */
using System;
using UnityEngine;

public class CSmoke : MonoBehaviour 
{
	public const int TYPE_WHILE = 1;
	public const int TYPE_BLACK = 2;
	public const int TYPE_GREEN = 3;
	public int iType = TYPE_WHILE;
	public Vector3 vMoveDir = new Vector3(0, 1, 0);
	public float fUpSpeed = 100.0f;
	public float fLeftSpeed = 0.0f;
	private float fUpLevel = 0.0f;
	public bool bInTop = false;
	public bool bNeedKill = false;
	
	public bool bControl = false;
	
	// Use this for initialization
	void Start () 
	{
		fUpLevel = UnityEngine.Random.Range(400, 470);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bControl) return;
		Vector3 vPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);		
		if (fLeftSpeed > 0.0f)
		{
			// For example, an fLeftSpeed of 100 reaches 0 after half a second and is clamped there
			// instead of changing sign.
			fLeftSpeed -= Time.smoothDeltaTime*200;
			if (fLeftSpeed < 0f) fLeftSpeed = 0f;
		}
		else if (fLeftSpeed < 0.0f)
		{
			fLeftSpeed += Time.smoothDeltaTime*200;
			if (fLeftSpeed > 0f) fLeftSpeed = 0f;
		}
		
		vPos.x+=Time.smoothDeltaTime*fLeftSpeed;
		vPos.y+=Time.smoothDeltaTime*fUpSpeed;
		
		gameObject.transform.position = vPos;
		if (vPos.y>600.0f)
		{
			CGame.me.OnSmokeTop();
			bNeedKill = true;
		}
	}
}
