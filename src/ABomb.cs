using UnityEngine;

/// <summary>
/// Falling bomb. It plays its drop sound on spawn, and on any contact it spawns g_obj_expo at its
/// own position and rotation and removes itself.
/// </summary>
public class ABomb : MonoBehaviour {

	public GameObject g_obj_expo;

	public AudioSource g_as_dropping;
	public AudioSource g_as_explo;

	// Use this for initialization
	void Start () {
	
		// && short-circuits, so the list is indexed only after loading is done. The same test
		// guards every sound in these scripts.
		if( XML_DB.g_bLoad_Done == true && (int)XML_DB.g_lis_GV_I[13].nValue == 1 )
		{
			g_as_dropping.Play();		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter( Collision collision )
	{
		Instantiate(g_obj_expo, transform.position, transform.rotation);

		// Destroy takes effect at the end of the frame, so the lines below still run.
		Destroy(this.gameObject);	

		if( XML_DB.g_bLoad_Done == true && (int)XML_DB.g_lis_GV_I[13].nValue == 1 )
		{
			// The bomb is gone at the end of the frame, so the sound plays from its own object.
			AudioSource.PlayClipAtPoint(g_as_explo.clip, transform.position);
		}		
	}

	void OnCollisionStay( Collision collision )
	{
		Instantiate(g_obj_expo, transform.position, transform.rotation);

		Destroy(this.gameObject);	
		
		if( XML_DB.g_bLoad_Done == true && (int)XML_DB.g_lis_GV_I[13].nValue == 1 )
		{
			AudioSource.PlayClipAtPoint(g_as_explo.clip, transform.position);
		}		
	}
}
