/*
 * Plays the explosion sound once at spawn, only when loading is done and setting 13 is 1.
 */
using UnityEngine;

public class explo : MonoBehaviour {

    public AudioSource g_as_explo;
	// Use this for initialization
	void Start () 
    {
        if (XML_DB.g_bLoad_Done == true)
        {
            if ((int)XML_DB.g_lis_GV_I[13].nValue == 1)
            {
                g_as_explo.Play();
            }         
        }
    }
}
