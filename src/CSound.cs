using UnityEngine;

/// <summary>
/// One-shot sound: plays on start and destroys its object once playback ends.
/// </summary>
public class CSound : MonoBehaviour 
{
	AudioSource _as = null;
	// Use this for initialization
	void Start () 
	{
		_as = GetComponent<AudioSource>();
		_as.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A clip set to loop never stops, so the object is never destroyed.
		if (!_as.isPlaying)
		{
			Debug.Log("kill off sound " + gameObject.name);
			DestroyObject(gameObject);
		}
	}
}
