/*
 * Destroys this object and spawns Effect_Impact when an object named with "Tank_" or "Ball" enters
 * its trigger, or when a "Tank_" or "Bullet" object collides with it.
 */
using UnityEngine;

public class Trees_AI : MonoBehaviour {
	
	//Object
	public GameObject Effect_Impact;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		//Enter Tank
		if(other.gameObject.name.Contains("Tank_"))
		{
			// The effect appears at the entering object's position, not this one's.
			Instantiate(Effect_Impact, other.transform.position, other.transform.rotation);
			Destroy(this.gameObject);
		}
		
		//Enter Ball
		if(other.gameObject.name.Contains("Ball"))
		{
			Instantiate(Effect_Impact, other.transform.position, other.transform.rotation);
			Destroy(this.gameObject);
		}
	}

	//Self Explode
	void OnCollisionEnter ( Collision collision ) 
	{
		// The first contact point positions the effect, so a collision without contacts spawns
		// nothing.
		if (collision.contacts.Length <= 0) 
			return;

		if(collision.gameObject.name.Contains("Tank_") ||
		   collision.gameObject.name.Contains("Bullet"))
		{
			Destroy(this.gameObject);
			Instantiate(Effect_Impact, collision.contacts[0].point, transform.rotation);
		}
	}
}
