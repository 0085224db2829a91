/*
 * Sets the arrow texture once at start, from "game/arr" or, when g_b_Reverse is set, from
 * "game/arr_r"; later changes to the flag are ignored.
 */
using UnityEngine;

public class arr_dir : MonoBehaviour {

    public bool g_b_Reverse = false;

    void Start () {
        if (!g_b_Reverse)
        {
            this.renderer.material.mainTexture = Resources.Load("game/arr") as Texture;
        }
        else
        {
            this.renderer.material.mainTexture = Resources.Load("game/arr_r") as Texture;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
