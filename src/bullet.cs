/*
 * Steers a projectile toward an optional target each frame and removes it on its first collision,
 * spawning gobj_Hit000 at the contact point, or after 300 frames. The g_bDoneJob flag makes the
 * collision handling run only once, and lets Update destroy the object if it is still alive.
 */
using UnityEngine;

public class bullet : MonoBehaviour {

    int g_nTimeCount = 0;
    public GameObject gobj_Hit000;

    public int g_nDestoryPower = 1;
    public Vector3 g_v3InitDir = Vector3.zero;
    bool g_bTargetFound = false;
    GameObject gobj_Target = null;

    bool g_bDoneJob = false;
    public GameObject g_obj_Target = null;
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (g_bDoneJob == true)
        {
            this.renderer.enabled = false;
            this.rigidbody.isKinematic = true;
            Destroy(this.gameObject);
            return;
        }

        g_nTimeCount++;

        if (g_nTimeCount > 300)
        {
            Destroy(this.gameObject);
        }           

        if(g_obj_Target)
        {
            // Aims half a unit above the target's origin and sets the speed to 300 along that
            // direction each frame, so the projectile turns with a moving target.
            Vector3 v3Dir = g_obj_Target.transform.position + new Vector3(0.0f, 0.5f, 0.0f) - this.transform.position;
            Vector3 v3Norm = v3Dir / v3Dir.magnitude;

            transform.forward = v3Norm;
            this.rigidbody.velocity = v3Norm * 300.0f;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (g_bDoneJob == true)
        {
            return;
        }
        g_bDoneJob = true;

        if (collision.contacts.Length > 0)
        {
            ContactPoint contact = collision.contacts[0];
            // Rotates the effect so its up axis matches the surface normal. Its audio is stopped
            // when setting 13 is 0.
            Quaternion quaternion = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 position = contact.point;

            GameObject gobj_Expl = (GameObject)Instantiate(gobj_Hit000, position, quaternion);

            if ((int)XML_DB.g_lis_GV_I[13].nValue == 0)
            {
                gobj_Expl.audio.Stop();
            }
        }
        Destroy(this.gameObject);
    }
}
