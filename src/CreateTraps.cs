using UnityEngine;

/// <summary>
/// The battle's traps. So far it holds only the switch the battle screen turns off on a restart.
/// </summary>
public class CreateTraps : MonoBehaviour {

	public static bool g_b_Allow = false;
}
