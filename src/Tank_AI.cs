using UnityEngine;

/// <summary>
/// Drives one tank in battle: the player's, an AI's or a remote player's. So far it holds what the network code
/// (NetCoreWork, PhotonWork) writes into a remote player's tank; the driving itself comes with the battle scene.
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

	//A remote player's shot.
	public void Fire_Net(int nType, Vector3 v3HitPos, Quaternion quaHitRot, string strBulletName, Vector3 v3FirePos, Quaternion quaFireRot)
	{
	}

	//A remote player's item.
	public void TriggerItemsTNK_Net(int nType, Vector3 v3Pos)
	{
	}
}
