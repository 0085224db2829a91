using UnityEngine;

public class GlobalParam : MonoBehaviour {


	public static int g_nWorldGUIStage = 0; 

	// Use this for initialization
	void Awake () {
	
		// Keeps this object across scene loads. g_nWorldGUIStage is static either way.
		DontDestroyOnLoad(this);


	}

	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
