/*
 * Spins a wheel about X in proportion to the root's movement since last frame, and can exaggerate
 * the parent's yaw change so the wheel appears to steer.
 */
using UnityEngine;

public class WheelRot : MonoBehaviour {
	
	float fAngle = 0;
	public int g_nYTurn = 1;
	Vector3 g_v3LastPos = new Vector3();
	
	float g_fLastY  = 0;
	// Use this for initialization
	void Start () {
	
		// Starting at zero makes the first frame count the root's distance from the origin as
		// movement.
		g_v3LastPos = Vector3.zero;
		g_fLastY = this.transform.parent.rotation.eulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Get Tank Speed
		float f_Distance = Vector3.Magnitude( 
		                                 			this.transform.root.position-
			                             			g_v3LastPos );
		g_v3LastPos = this.transform.root.position;
		// Each unit moved adds deltaTime times 5000 degrees; at 0.02 s, a 0.1 unit move adds 10
		// degrees.
		fAngle += (Time.deltaTime * 500* f_Distance*10f) ;

		//Calc Rot X
		float fRot = this.transform.parent.rotation.eulerAngles.x + fAngle;
		if(fRot > 360)
		{
			fRot -=360;
		}
		if(fRot<-360)
		{
			fRot += 360;
		}
		
		//Calc Rot Y
		float fRotY = Mathf.DeltaAngle(
			g_fLastY,
				this.transform.parent.rotation.eulerAngles.y);
		
		
		this.transform.rotation = 
			this.transform.parent.rotation;
		// With g_nYTurn 1, a 2 degree parent yaw change this frame turns the wheel 30 degrees
		// beyond the parent.
		if(g_nYTurn == 1)
		{
			this.transform.rotation = Quaternion.Euler(
				fRot, 
				this.transform.parent.rotation.eulerAngles.y 
				+ fRotY * 15f, 
				this.transform.parent.rotation.eulerAngles.z);
		}
		else
		{
			this.transform.rotation = Quaternion.Euler(
				fRot, 
				this.transform.parent.rotation.eulerAngles.y, 
				this.transform.parent.rotation.eulerAngles.z);
		}
		
		g_fLastY = 
			this.transform.parent.rotation.eulerAngles.y;
	}
}
