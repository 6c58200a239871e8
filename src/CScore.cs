using UnityEngine;

/// <summary>
/// Shows a floating score text. Init sets the text and color and records the start position. Each
/// frame the text then grows and rises until its size passes 8, when bNeedKill is raised. Starting
/// at size 3 and growing 3 per second, that takes about 1.7 seconds. Init must run before the first
/// Update, since mt is only set there.
/// </summary>
public class CScore : MonoBehaviour 
{
	public const int COLOR_GREEN = 0;
	public const int COLOR_RED = 1;
	public const int COLOR_BLUE = 2;
	TextMesh mt;
	float fSize = 3;
	Vector3 vPos;
	public bool bNeedKill = false;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		fSize += Time.smoothDeltaTime*3;
		mt.characterSize = fSize;
		
		vPos.y += Time.smoothDeltaTime*50;
		transform.position = vPos;
		if (fSize > 8f) bNeedKill = true;
	}
	
	public void Init(int _score, int _color)
	{
		mt = gameObject.GetComponent<TextMesh>();
		// Green values get a dollar-sign prefix; other colors show the bare number.
		if (_color == COLOR_GREEN) mt.text = "$" + _score +"";
		else mt.text = "" + _score;
		
		vPos.x = transform.position.x;
		vPos.y = transform.position.y;
		vPos.z = transform.position.z;
		
		switch(_color)
		{
			case COLOR_RED:
				renderer.material.color = Color.red;
				break;
			case COLOR_GREEN:
				renderer.material.color = Color.green;
				break;
			case COLOR_BLUE:
				renderer.material.color = Color.blue;
				break;
		}
		
	}
	
}
