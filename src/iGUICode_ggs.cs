using UnityEngine;
using iGUI;

/// <summary>
/// The multiplayer lobby's screen. The menu reaches it through these statics: its root and pages, the room-name
/// header and the request to reload its texts after a language change.
/// </summary>
public class iGUICode_ggs : MonoBehaviour {

	[HideInInspector]
	public static iGUIRoot root2;
	[HideInInspector]
	public static iGUIContainer container1;
	[HideInInspector]
	public static iGUIContainer container3;

	public static bool g_bReq_LangUpdate = false;
	public static string g_str_OnlineRoom_Header = string.Empty;
}
