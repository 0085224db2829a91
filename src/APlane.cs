/*
 * Flies an enemy plane forward at a fixed speed, picks one "Player"-tagged target once, steers
 * toward it on the horizontal plane and drops up to three bombs at set distances and angles. Each
 * bomb is loaded from Resources, spawned at the drop point and named with the bomb power. The
 * plane destroys itself once it is far past its target or hits anything, and only a hit on an
 * object named with "APlane" also spawns an explosion.
 */
using UnityEngine;

public class APlane : MonoBehaviour {

	public int g_n_AirBomb_Power = 10;
	/// <summary>
	/// Caps the number of bombs: bomb 2 needs at least 2 and bomb 3 at least 3.
	/// </summary>
	public int g_n_AirBomb_Qty = 1;
	public GameObject g_obj_TankBombDropPos;
	public GameObject g_obj_Target;
	private bool g_bDropBombDone = false;
		
	public GameObject g_obj_expo;	
	public GameObject g_obj_prop;
	
	public AudioSource g_as_engine;

	private bool g_bDropBomb1Done = false;
	private bool g_bDropBomb2Done = false;
	private bool g_bDropBomb3Done = false;

	private bool g_bSearchObjDone = false;

	public bool g_b_Has_Target = false;
		
	// Use this for initialization
	void Start () 
	{
		// Zeroing the pitch keeps the forward motion in Update level.
		Vector3 NewAng = transform.localEulerAngles;
		NewAng.x = 0;
		transform.localEulerAngles = NewAng;

		if( XML_DB.g_bLoad_Done == true && (int)XML_DB.g_lis_GV_I[13].nValue == 1 )
		{
			g_as_engine.Play();		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves 30 units per second along the plane's own forward axis.
		transform.Translate(new Vector3(0, 0, 30*Time.deltaTime) );

		if( g_b_Has_Target == true )
		{
			if( g_obj_Target != null )
			{
				Vector3 Target_pos = g_obj_Target.transform.position;
				// The target is lifted to the plane's height, so the angle and distance are
				// horizontal only.
				Target_pos.y = transform.position.y;
			
				Vector3 Direction = Target_pos-transform.position;
				float fAngle = Vector3.Angle( Direction, transform.forward );
				
				float fDistance = Vector3.Magnitude(Target_pos-transform.position);
					  
				// The plane keeps turning toward the target until it is within 2 units or the
				// target is 120 degrees or more off its nose, then flies straight on.
				if( fDistance > 2 && fAngle < 120 )
					transform.LookAt( Target_pos );
				
				// Several drop conditions can hold in the same frame, but one flag means at most
				// one bomb is spawned per frame.
				bool bDrop = false;
	
				// drop bomb 1
				if( g_bDropBomb1Done == false && fDistance<1 && fAngle<120 && g_n_AirBomb_Qty >= 1 )
				{
					g_bDropBomb1Done = true;
					bDrop = true;
				}
				// drop bomb 2
				if( g_bDropBomb2Done == false && (fDistance>=3 && fDistance<4) && fAngle<120 && g_n_AirBomb_Qty >= 2 )
				{
					g_bDropBomb2Done = true;
					bDrop = true;
				}
				// Bombs 2 and 3 share the 3 to 4 unit band: bomb 2 drops while the target is
				// ahead, bomb 3 once it is behind.
				if( g_bDropBomb3Done == false && (fDistance>=3 && fDistance<4) && fAngle>120 && g_n_AirBomb_Qty >= 3 )
				{
					g_bDropBomb3Done = true;
					bDrop = true;
				}
	
				if( bDrop == true )
				{
					GameObject objBombPrefab = Resources.Load("items/ABomb", typeof(GameObject)) as GameObject;
	
					GameObject objBomb = (Instantiate(objBombPrefab,
														g_obj_TankBombDropPos.transform.position,
														g_obj_TankBombDropPos.transform.rotation 
	
	
														) as GameObject);
	
					// The power is carried in the bomb's object name, for example
					// "ABomb(Clone)_10" with the default power of 10.
					objBomb.name = objBomb.name + "_" + g_n_AirBomb_Power;
	
				}
	
				// Del
				if( fDistance > 100 && fAngle > 120 )
				{
					Destroy(this.gameObject);	
				}
			}
		}
		else
		{
			if( g_bSearchObjDone == false )
			{
				print("searching targets");
				// The flag is set before the loop, so the search runs only once; if nothing
				// qualifies the plane never gets a target.
				g_bSearchObjDone = true;

				float fMaxAng = 90;
				float fMinDistance = 10000000;
			
				GameObject[] go = GameObject.FindGameObjectsWithTag("Player");
				
				foreach( GameObject g in go )
				{
					print("checking " + g.name);
					
					Vector3 Target_pos2 = g.transform.position;
					Target_pos2.y = transform.position.y;
					
					Vector3 Direction = Target_pos2-transform.position;
					float fAngle = Vector3.Angle( Direction, transform.forward );
					
					float fDistance = Vector3.Magnitude(Target_pos2-transform.position);
						  
					// Only targets less than 90 degrees off the nose and more than 1 unit away
					// count, and the nearest wins: with candidates at 50 and 20 units, 20 is kept.
					if( fAngle<fMaxAng && fDistance<fMinDistance && fDistance>1 )
					{
						fMinDistance = fDistance;
						g_obj_Target = g;
						g_b_Has_Target = true;
					}
				}
				
			}
		}


		g_obj_prop.transform.Rotate( new Vector3(0,0,1));
		
	}

	void OnCollisionEnter( Collision collision )
	{
		if( collision.gameObject.name.Contains("APlane") )
		{
			Instantiate(g_obj_expo, transform.position, transform.rotation);
		}
		
		Destroy(this.gameObject);		
	}
}
