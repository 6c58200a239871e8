/*
 * Copies the object's local scale and world Euler angles into public fields at Start. Init can be
 * called again to capture them anew.
 */
using UnityEngine;

public class CTrashButton : MonoBehaviour 
{
	
	public Vector3 vStartScale = new Vector3();
	public Vector3 vStartAngle = new Vector3();
	
	public void Init()
	{
		vStartScale.x = transform.localScale.x;
		vStartScale.y = transform.localScale.y;
		vStartScale.z = transform.localScale.z;
		vStartAngle.x = transform.eulerAngles.x;
		vStartAngle.y = transform.eulerAngles.y;
		vStartAngle.z = transform.eulerAngles.z;
	}
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
