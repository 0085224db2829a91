using UnityEngine;

public class FlameSpark : MonoBehaviour {

	int g_nShowCount = -1;

	// Use this for initialization
	void Start () {

		renderer.enabled = false;
	}
	
	public void ShowSpark()
	{
		renderer.enabled = true;
		g_nShowCount = 1;
	}

	// Update is called once per frame
	void Update () {
	
		// Hides on the third Update after ShowSpark, as the count runs from 1 to 4. A value of -1
		// means idle.
		if( g_nShowCount > 0 )
		{	
			g_nShowCount++;
			
			if( g_nShowCount > 3 )
			{
				renderer.enabled = false;
				g_nShowCount = -1;
			}
		}
	}
}
