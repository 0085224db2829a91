using UnityEngine;

/// <summary>
/// Orbits the world origin about the up axis at 20 degrees per second.
/// </summary>
public class cam_world : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
        transform.RotateAround(pos, Vector3.up, 20.0f * Time.deltaTime);
	}
}
