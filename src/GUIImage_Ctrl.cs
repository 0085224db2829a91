using UnityEngine;

public class GUIImage_Ctrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		float a = Screen.width;
		float b = Screen.height;
		
		// Integer halves centre the inset on the screen. For example, 800x480 gives (-400, -240,
		// 800, 480).
		float c = -Screen.width/2;
		float d = -Screen.height/2;
	
		guiTexture.pixelInset = new Rect(c, d, a, b);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
