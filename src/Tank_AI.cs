using UnityEngine;

/// <summary>
/// Drives one tank in battle: the player's, an AI's or a remote player's. The battle screen (iGUICode_Scence0) sets
/// its part levels and items and, for the player's tank, steers it through g_v3_Steer_Dir and g_v3_Canon_Dir; the
/// network code (NetCoreWork, PhotonWork) writes a remote player's tank. A shell that hits it lowers its armor; at
/// zero it explodes and its object is gone, which is how the battle screen tells that a tank is destroyed.
/// </summary>
public class Tank_AI : MonoBehaviour {

	//Sequence number of the last car-state message applied; older ones are dropped.
	public int g_nSID = 0;
	//Joystick input: x steers, y turns the cannon.
	public Vector3 g_v3_Steer_Dir = Vector3.zero;
	public Vector3 g_v3_Canon_Dir = Vector3.zero;
	public GameObject g_obj_Turret;
	public GameObject g_obj_Cannon;
	//Progress of the move toward the last received position, 0.05 steps up to 1.
	public float g_f_LerpRate = 1.0f;
	public float g_f_Time2ShowArmorText = 0.0f;
	public int g_nArmorDefend = 0;
	//Set when the player behind this tank has left the battle.
	public bool g_b_Withdraw = false;

	//Spawn order, set by the battle screen.
	public int g_n_NavCubeID = 0;
	public int g_n_CreateID = 0;
	//false freezes the tank: it neither drives nor fires.
	public bool g_b_AllowRun = false;
	//true for the tank the battle screen steers.
	public bool g_bPLayerControl = false;
	//1 player, 0 AI.
	public int g_nPlayerControlType = 0;
	//0 in single play; online the local mode, or 15 for another player's tank.
	public int g_nGameMode = 0;
	public string g_str_DriverName = string.Empty;
	//Part levels (car_detail nT 1 to 5).
	public int g_n_CS0_Barrel, g_n_CS1_Turret, g_n_CS2_Armor, g_n_CS3_Engine, g_n_CS4_Tracks;
	//Items in stock, and their levels (tlb_items2 nType 0 health, 1 air bomb, 2 tank bomb).
	public int g_n_CS5_health, g_n_CS6_airbomb, g_n_CS7_tankbomb;
	public int g_n_Health_Lv, g_n_AirBomb_Lv, g_n_TankBomb_Lv;
	//Turning rates are multiplied by it (0.5 to 1.5).
	public float g_f_Sensitive = 1.0f;
	public int g_nSet_Accelero_Axis_Swap = 0;
	//Camera view (setting 11): 0 chase with auto-aim, 1 gun sight.
	public int g_n_ViewMode = 0;
	public bool g_b_Allow_AutoAim = true;
	public GameObject g_obj_Target;
	//Held brake: the tank stands.
	public bool g_b_Brake = false;

	//The tank's own armor before its parts (the prefab's; online, the car table's).
	public int g_nArmorMax = 100;
	//Working stats from Update_Inside_Property: full armor, shell power, speed in km/h.
	public int g_PP_nDefend = 1;
	public int g_PP_nAttack = 0;
	public int g_PP_nSpeed = 0;
	//Seconds left of the reload.
	public float g_fReloadTime = 0.0f;
	//The tank auto-aim has found, and where it is.
	public bool g_b_FindTarget = false;
	public Vector3 g_v3_TargetPos = Vector3.zero;
	GameObject g_obj_AimTarget;

	//The prefab's parts: the cannon's muzzle, the shell and the explosion.
	public Transform g_tr_FirePoint;
	public GameObject g_obj_Bullet;
	public GameObject g_obj_Explosion;

	float g_f_ReloadSec = 3.0f;
	//Degrees a second at full stick.
	float g_f_TurnRate = 60.0f;
	float g_f_TurretRate = 60.0f;
	float g_f_PitchRate = 20.0f;
	//The cannon's pitch and its limits (negative is up).
	float g_f_CannonPitch = 0.0f;
	float g_f_PitchUp = -15.0f;
	float g_f_PitchDown = 5.0f;
	float g_f_ShellSpeed = 150.0f;
	//Auto-aim looks this far, this many degrees either side of the turret.
	float g_f_AimRange = 200.0f;
	float g_f_AimAngle = 15.0f;
	//An AI tank stops this far from its target, and fires when its turret is this many degrees off it.
	float g_f_AI_StopDist = 30.0f;
	float g_f_AI_FireAngle = 2.0f;

	void Start()
	{
		//The player's camera looks from the cannon's muzzle.
		if (g_bPLayerControl)
		{
			camfollow f = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
			f.GunPoint = g_tr_FirePoint;
		}
	}

	void Update()
	{
		if (g_b_Withdraw)
		{
			Destroy(this.gameObject);
			return;
		}
		g_fReloadTime = Mathf.Max(0.0f, g_fReloadTime - Time.deltaTime);
		if (Net_Follow()) return;

		if (!g_b_AllowRun)
		{
			rigidbody.velocity = Vector3.zero;
			g_b_FindTarget = false;
			return;
		}

		float dt = Time.deltaTime;
		if (!g_bPLayerControl)
		{
			AI_Run(dt);
			return;
		}
		transform.Rotate(0, g_v3_Steer_Dir.x * g_f_TurnRate * g_f_Sensitive * dt, 0);
		rigidbody.velocity = g_b_Brake ? Vector3.zero : transform.forward * (g_v3_Steer_Dir.z * g_PP_nSpeed / 3.6f);

		g_obj_Turret.transform.Rotate(0, g_v3_Canon_Dir.y * g_f_TurretRate * g_f_Sensitive * dt, 0);
		g_f_CannonPitch = Mathf.Clamp(g_f_CannonPitch + g_v3_Canon_Dir.x * g_f_PitchRate * g_f_Sensitive * dt, g_f_PitchUp, g_f_PitchDown);
		g_obj_Cannon.transform.localEulerAngles = new Vector3(g_f_CannonPitch, 0, 0);

		Find_Target();
		Net_Send_CarInfo();
	}

	//An AI tank: finds the player's tank, turns and drives to it until close, turns the turret on it and fires
	//when the turret points at it.
	void AI_Run(float dt)
	{
		if (!g_obj_Target)
		{
			foreach (Tank_AI tank in FindObjectsOfType(typeof(Tank_AI)))
			{
				if (tank.g_bPLayerControl)
				{
					g_obj_Target = tank.gameObject;
				}
			}
		}
		if (!g_obj_Target)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}
		Vector3 v3Dir = g_obj_Target.transform.position - transform.position;
		v3Dir.y = 0;
		transform.Rotate(0, Mathf.Clamp(Yaw(transform.forward, v3Dir), -g_f_TurnRate * dt, g_f_TurnRate * dt), 0);
		rigidbody.velocity = v3Dir.magnitude > g_f_AI_StopDist ? transform.forward * (g_PP_nSpeed / 3.6f) : Vector3.zero;

		float fTurret = Yaw(g_obj_Turret.transform.forward, v3Dir);
		g_obj_Turret.transform.Rotate(0, Mathf.Clamp(fTurret, -g_f_TurretRate * dt, g_f_TurretRate * dt), 0);
		if (Mathf.Abs(fTurret) < g_f_AI_FireAngle && v3Dir.magnitude < g_f_AimRange)
		{
			Fire(1);
		}
	}

	//Degrees to turn (right positive) from one heading to another, flat.
	float Yaw(Vector3 v3From, Vector3 v3To)
	{
		v3From.y = 0;
		float fAngle = Vector3.Angle(v3From, v3To);
		return Vector3.Cross(v3From, v3To).y < 0 ? -fAngle : fAngle;
	}

	//The nearest other tank within the range, or null; with an angle, only one that far at most either side of the
	//turret's heading.
	GameObject Nearest(float fRange, float fAngle = 360.0f)
	{
		GameObject objNear = null;
		foreach (Tank_AI tank in FindObjectsOfType(typeof(Tank_AI)))
		{
			Vector3 v3Dir = tank.transform.position - transform.position;
			if (tank != this && v3Dir.magnitude < fRange &&
				Vector3.Angle(g_obj_Turret.transform.forward, new Vector3(v3Dir.x, 0, v3Dir.z)) < fAngle)
			{
				fRange = v3Dir.magnitude;
				objNear = tank.gameObject;
			}
		}
		return objNear;
	}

	//Auto-aim: the nearest other tank in range, near the turret's heading.
	void Find_Target()
	{
		g_b_FindTarget = false;
		g_obj_AimTarget = null;
		if (!g_b_Allow_AutoAim || g_n_ViewMode != 0)
		{
			return;
		}
		g_obj_AimTarget = Nearest(g_f_AimRange, g_f_AimAngle);
		if (g_obj_AimTarget)
		{
			g_b_FindTarget = true;
			g_v3_TargetPos = g_obj_AimTarget.transform.position + new Vector3(0.0f, 0.5f, 0.0f);
		}
	}

	//Derives the working stats from the part levels, as the garage sums them: attack is the barrel's and the
	//turret's, the full armor is the tank's own plus the barrel's and the turret's defence (the armor part adds to
	//the turret's), and the speed is the armor's, the engine's and the tracks' (the tracks add to the turret's attack).
	public void Update_Inside_Property()
	{
		int[] nBarrel = Part(1, g_n_CS0_Barrel);
		int[] nTurret = Part(2, g_n_CS1_Turret);
		int[] nArmor = Part(3, g_n_CS2_Armor);
		int[] nEngine = Part(4, g_n_CS3_Engine);
		int[] nTracks = Part(5, g_n_CS4_Tracks);

		g_PP_nAttack = nBarrel[0] + nTurret[0] + nTracks[1];
		g_PP_nDefend = g_nArmorMax + nBarrel[1] + nTurret[1] + nArmor[0];
		g_PP_nSpeed = nArmor[1] + nEngine[0] + nTracks[0];
		g_nArmorDefend = g_PP_nDefend;
	}

	//The two values ("a_b") of a part at a level; a level the table lacks adds nothing.
	int[] Part(int nT, int nLv)
	{
		int[] nRet = new int[2];
		for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
		{
			if ((int)XML_DB.g_lis_cardetail[i].nT == nT && (int)XML_DB.g_lis_cardetail[i].nLv == nLv)
			{
				string[] strArr = ((string)XML_DB.g_lis_cardetail[i].strContent).Split('_');
				nRet[0] = int.Parse(strArr[0]);
				nRet[1] = int.Parse(strArr[1]);
			}
		}
		return nRet;
	}

	//Fires a shell from the muzzle; in the chase view (0) it homes on the tank auto-aim found. The shell's name
	//carries its power ("Bullet(Clone)_20").
	public void Fire(int nViewMode)
	{
		if (!g_b_AllowRun || g_fReloadTime > 0)
		{
			return;
		}
		g_fReloadTime = g_f_ReloadSec;
		Shoot(g_PP_nAttack, nViewMode == 0 && g_b_FindTarget ? g_obj_AimTarget : null);
	}

	//A shell of the given power from the muzzle, homing on the target when there is one.
	void Shoot(int nPower, GameObject objTarget)
	{
		GameObject objShell = Instantiate(g_obj_Bullet, g_tr_FirePoint.position, g_tr_FirePoint.rotation) as GameObject;
		objShell.name = objShell.name + "_" + nPower;
		objShell.rigidbody.velocity = g_tr_FirePoint.forward * g_f_ShellSpeed;
		objShell.GetComponent<bullet>().g_obj_Target = objTarget;
		Net_Send_Shoot(0, objShell, objTarget);
	}

	//A machine-gun round along the cannon; it needs no reload. True when fired.
	public bool Fire_Gun(int nPower)
	{
		if (!g_b_AllowRun)
		{
			return false;
		}
		Shoot(nPower, null);
		return true;
	}

	//A missile: a ground missile homes on the nearest tank within its range, an air one flies straight. True when fired.
	public bool Fire_Missile(int nPower, float fRange, bool bGround)
	{
		if (!g_b_AllowRun)
		{
			return false;
		}
		Shoot(nPower, bGround ? Nearest(fRange) : null);
		return true;
	}

	//Uses an item; true when it was used. The local player's tank in network play tells the others.
	public bool TriggerItem(int nType)
	{
		bool bUsed = Use_Item(nType);
		if (bUsed && Net_Local())
		{
			NetCoreWork.Send2O_ItemsTNK(nType, transform.position);
		}
		return bUsed;
	}

	//0: health gives back its percent (tlb_items2) of the full armor.
	bool Use_Item(int nType)
	{
		if (!g_b_AllowRun)
		{
			return false;
		}
		switch (nType)
		{
			case 0:
				if (g_n_CS5_health <= 0 || g_nArmorDefend >= g_PP_nDefend)
				{
					return false;
				}
				int nPercent = int.Parse(XML_DB.Get_ItemTNK_Param(0, g_n_Health_Lv));
				g_nArmorDefend = Mathf.Min(g_PP_nDefend, g_nArmorDefend + g_PP_nDefend * nPercent / 100);
				g_n_CS5_health--;
				return true;
			case 1:
				//The air bomb: a plane passes over the tank toward the nearest other tank and drops its bombs
				//("power_count") on the first tank ahead of it.
				if (g_n_CS6_airbomb <= 0)
				{
					return false;
				}
				string[] strAir = XML_DB.Get_ItemTNK_Param(1, g_n_AirBomb_Lv).Split('_');
				GameObject objNear = Nearest(10000.0f);
				Vector3 v3Head = objNear ? objNear.transform.position - transform.position : transform.forward;
				v3Head.y = 0;
				GameObject objPlane = Instantiate(Resources.Load("items/APlane", typeof(GameObject)), transform.position + new Vector3(0, 8, 0), Quaternion.LookRotation(v3Head)) as GameObject;
				APlane plane = objPlane.GetComponent<APlane>();
				plane.g_n_AirBomb_Power = int.Parse(strAir[0]);
				plane.g_n_AirBomb_Qty = int.Parse(strAir[1]);
				g_n_CS6_airbomb--;
				return true;
			case 2:
				//The tank bomb: laid behind the tank, it blows up the first tank that touches it within its seconds
				//("power_seconds").
				if (g_n_CS7_tankbomb <= 0)
				{
					return false;
				}
				string[] strTank = XML_DB.Get_ItemTNK_Param(2, g_n_TankBomb_Lv).Split('_');
				GameObject objBomb = Instantiate(Resources.Load("items/ABomb", typeof(GameObject)), transform.position - transform.forward * 5, transform.rotation) as GameObject;
				objBomb.name = objBomb.name + "_" + strTank[0];
				objBomb.rigidbody.velocity = Vector3.zero;
				objBomb.GetComponent<Time2Del>().g_fTimeSec2Del = float.Parse(strTank[1]);
				g_n_CS7_tankbomb--;
				return true;
		}
		return false;
	}

	//A shell or a bomb takes its power off the armor.
	void OnCollisionEnter(Collision collision)
	{
		string strName = collision.gameObject.name;
		if (strName.Contains("Bullet") || strName.Contains("ABomb"))
		{
			Hurt(int.Parse(strName.Substring(strName.LastIndexOf('_') + 1)));
		}
	}

	void Explode()
	{
		Instantiate(g_obj_Explosion, transform.position, transform.rotation);
		Destroy(this.gameObject);
	}

	//At zero armor the tank explodes and is gone.
	void Hurt(int nPower)
	{
		if (Net_Remote()) return;
		if (g_nArmorDefend <= 0)
		{
			return;
		}
		g_nArmorDefend -= nPower;
		if (g_nArmorDefend <= 0)
		{
			g_nArmorDefend = 0;
			Explode();
		}
		Net_Send_Hurt();
	}

	//---------------------------------------------------------------------------------------------------------
	//  Network play (modes 15, 20, 25). The local player's tank tells the others its state each frame, its shots,
	//  its items and its armor when it drops; another player's tank (mode 15, not player controlled) follows what
	//  arrives (NetCoreWork/PhotonWork NetMsg_Car write its state) and takes no damage here: its owner reports it.

	bool Net_Local()
	{
		return g_bPLayerControl && (g_nGameMode == 15 || g_nGameMode == 20 || g_nGameMode == 25);
	}

	bool Net_Remote()
	{
		return !g_bPLayerControl && g_nGameMode == 15;
	}

	//Another player's tank: frozen as the others until the battle starts, then turns as its steering says between
	//states, and explodes when its owner reports no armor. True when this is such a tank.
	bool Net_Follow()
	{
		if (!Net_Remote())
		{
			return false;
		}
		if (g_nArmorDefend <= 0)
		{
			Explode();
			return true;
		}
		if (!g_b_AllowRun)
		{
			rigidbody.velocity = Vector3.zero;
			return true;
		}
		transform.Rotate(0, g_v3_Steer_Dir.x * g_f_TurnRate * g_f_Sensitive * Time.deltaTime, 0);
		return true;
	}

	void Net_Send_CarInfo()
	{
		if (Net_Local())
		{
			NetCoreWork.Send2O_CarInfo(++g_nSID, rigidbody.velocity, transform.position, transform.rotation, g_v3_Steer_Dir, g_v3_Canon_Dir,
				g_obj_Turret.transform.localEulerAngles, g_obj_Cannon.transform.localEulerAngles);
		}
	}

	//The shot's aim: the tank it homes on, or straight ahead.
	void Net_Send_Shoot(int nType, GameObject objShell, GameObject objTarget)
	{
		if (!Net_Local())
		{
			return;
		}
		Vector3 v3HitPos = objTarget ? objTarget.transform.position + new Vector3(0.0f, 0.5f, 0.0f)
			: g_tr_FirePoint.position + g_tr_FirePoint.forward * g_f_AimRange;
		NetCoreWork.Send2O_CarShoot(nType, v3HitPos, Quaternion.LookRotation(v3HitPos - g_tr_FirePoint.position), objShell.name,
			g_tr_FirePoint.position, g_tr_FirePoint.rotation);
	}

	void Net_Send_Hurt()
	{
		if (Net_Local())
		{
			NetCoreWork.S2O_IamHurt(g_nArmorDefend);
		}
	}

	//A remote player's shot (type 0, a shell: the cannon's, the machine gun's or a missile, its power in its name), as it
	//left the muzzle; it homes on the tank at the aim point, as the sender's did.
	public void Fire_Net(int nType, Vector3 v3HitPos, Quaternion quaHitRot, string strBulletName, Vector3 v3FirePos, Quaternion quaFireRot)
	{
		g_fReloadTime = g_f_ReloadSec;
		GameObject objShell = Instantiate(g_obj_Bullet, v3FirePos, quaFireRot) as GameObject;
		objShell.name = strBulletName;
		objShell.rigidbody.velocity = quaFireRot * Vector3.forward * g_f_ShellSpeed;
		foreach (Tank_AI tank in FindObjectsOfType(typeof(Tank_AI)))
		{
			if (tank != this && Vector3.Distance(tank.transform.position + new Vector3(0.0f, 0.5f, 0.0f), v3HitPos) < 5.0f)
			{
				objShell.GetComponent<bullet>().g_obj_Target = tank.gameObject;
			}
		}
	}

	//A remote player's item: used on its tank here too.
	public void TriggerItemsTNK_Net(int nType, Vector3 v3Pos)
	{
		TriggerItem(nType);
	}
}
