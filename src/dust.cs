/*
 * Shows or hides a dust sprite and flips through three textures, one per frame, in the order 0, 1,
 * 2, repeating. The renderer starts hidden. RunStart(1) shows it and RunStart(0) hides it; each
 * acts only when the state changes, and other values are ignored.
 */
using UnityEngine;

public class dust : MonoBehaviour {

    public Texture g_Tex0;
    public Texture g_Tex1;
    public Texture g_Tex2;


    int g_nRunCount = 0;
    bool g_bShow = false;
	void Start () 
    {
        this.renderer.enabled = false;
	}

    public void RunStart(int _Type)
    {
        if (_Type == 1 && g_bShow == false)
        {
            this.renderer.enabled = true;
            g_bShow = true;
        }
        else if (_Type == 0 && g_bShow == true)
        {
            this.renderer.enabled = false;
            g_bShow = false;
        }
    }
	
	// Update is called once per frame
	void Update () 
    {

        if (g_nRunCount == 0)
        {
            this.renderer.material.mainTexture = g_Tex0;
        }
        else if (g_nRunCount == 1)
        {
            this.renderer.material.mainTexture = g_Tex1;
        }
        else if (g_nRunCount == 2)
        {
            this.renderer.material.mainTexture = g_Tex2;
        }
        
        // The texture keeps cycling while hidden, so it resumes mid-cycle when shown again.
        g_nRunCount++;
        if (g_nRunCount > 2)
        {
            g_nRunCount = 0;
        }
	}
}
