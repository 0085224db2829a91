using UnityEngine;

/// <summary>
/// Only stores g_fMoveRate; Start and Update do nothing here.
/// </summary>
public class Tank_Wheel : MonoBehaviour {
    public float g_fMoveRate = 1f;
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
