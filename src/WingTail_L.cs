using UnityEngine;

public class WingTail_L : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Sets local pitch only; y and z are reset to zero.
	/// </summary>
	public void RotX(float fRot)
	{
		Vector3 v3Temp = Vector3.zero;
		v3Temp.x = fRot;
		this.transform.localEulerAngles = v3Temp;
	}
}
