using UnityEngine;

public class followObj : MonoBehaviour {


    /// <summary>
    /// Copies position only, not rotation.
    /// </summary>
    public GameObject follow_GObj;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (follow_GObj)
        {
            this.transform.position = follow_GObj.transform.position;
        }
	}
}
