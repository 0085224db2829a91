using UnityEngine;

public class Fan_Rot : MonoBehaviour {

	
	private float fAngle;

	private Vector3 g_v3InitAngle;
	
	// Use this for initialization
	void Start () {
	
		g_v3InitAngle = transform.eulerAngles;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins about x at 50 degrees per second while keeping the starting y and z.
		fAngle = fAngle + Time.deltaTime * 50;
		
		float fAngle2 = fAngle;

		if( fAngle2 > 360 )
			fAngle2 -= 360;
		
		if( fAngle2 < -360 )
			fAngle2 += 360;

		transform.rotation = Quaternion.Euler(fAngle2, g_v3InitAngle.y, g_v3InitAngle.z);
	}
}
