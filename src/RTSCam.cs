using UnityEngine;

/// <summary>
/// The menu's camera: it circles the garage's tank, which stands at the origin, while g_b_AllowRot is set.
/// </summary>
public class RTSCam : MonoBehaviour {

	public static bool g_b_AllowRot = true;
	//Degrees per second.
	public float g_f_RotSpeed = 10.0f;

	void Update()
	{
		if (g_b_AllowRot)
		{
			transform.RotateAround(Vector3.zero, Vector3.up, g_f_RotSpeed * Time.deltaTime);
			transform.LookAt(Vector3.zero);
		}
	}
}
