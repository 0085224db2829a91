using UnityEngine;

public class Time2Del_Snd : MonoBehaviour {
	
	public float g_fTimeSec2Del = 3;
	float g_f_Now = 0;
	// Use this for initialization
	void Start () {
	
		//Sound
		if(XML_DB.g_lis_GV_I[13].nValue == 1)
		{
			// Plays only when global entry 13 equals 1; the lifetime runs either way.
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		g_f_Now += Time.deltaTime;
		if(g_f_Now>g_fTimeSec2Del)
		{
			Destroy(this.gameObject);
		}
	}

	public void DestoryNow()
	{
		Destroy(this.gameObject);
	}
}
