/*
 * Blinks the renderer by frame count. Each frame it is hidden when the counter is a multiple of
 * nHideTime and shown otherwise, until the counter passes g_nBlinkTime; g_bAlways keeps it going
 * with no end. BlinkStart resets the counter and starts a run. VisAllow sets visibility directly,
 * but an active run overrides it on the next frame.
 */
using UnityEngine;

public class blink : MonoBehaviour {

    int g_nRunCount = 0;

  
    public int nHideTime = 5;
    public int g_nBlinkTime = 30;
    public bool g_bReq = false;
    bool g_bVisibleAtTheEnd = false;

    public bool g_bAlways = false;

	// Use this for initialization
	void Start () 
    {
    
	}

    public void BlinkStart(int _nblinktime, bool _bVisibleAfter)
    {
        g_nRunCount = 0;
        g_bReq = true;
        g_nBlinkTime = _nblinktime;
        g_bVisibleAtTheEnd = _bVisibleAfter;
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (g_bReq == true || g_bAlways == true)
        {
            // nHideTime must not be zero. With 5, frames 0, 5, 10 and so on are hidden, one frame
            // in five. With defaults the last frame handled has counter 30, which hides, so the
            // run ends hidden unless _bVisibleAfter was set.
            if (g_nRunCount % nHideTime == 0)
            {                
                this.renderer.enabled = false;                
            }
            else
            {
                this.renderer.enabled = true;              
            }

            g_nRunCount++;

            if (g_nRunCount > g_nBlinkTime && g_bAlways == false)
            {
                g_bReq = false;                
                if (g_bVisibleAtTheEnd == true)
                {
                    this.renderer.enabled = true;
                }
            }
        }
	}

    public void VisAllow(bool _bVis)
    {
        if (_bVis == true)
        {
            this.renderer.enabled = true;
        }
        else
        {
            this.renderer.enabled = false;
        }
    }
}
