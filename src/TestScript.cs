using UnityEngine;

public class TestScript : MonoBehaviour
{
    /// <summary>
    /// Unity creates MonoBehaviour instances itself, so keep Unity API calls out of this
    /// constructor.
    /// </summary>
    public TestScript()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Unity Calling Start");
        Debug.Log("Unity End Calling Start");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
