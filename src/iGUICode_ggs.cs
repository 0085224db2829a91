using UnityEngine;
using iGUI;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;

/// <summary>
/// The multiplayer lobby's screen. The menu reaches it through these statics: its root and pages, the room-name
/// header and the request to reload its texts after a language change. container1 is the lobby (the player's name,
/// the track to host, host or join for the mode the menu chose: 15 Bluetooth, 20 Wi-Fi, 25 online), container3 the room (its players,
/// chat, ready, the host's fight, leave).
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

	// container1: the mode and the online rooms, the player's name, the room's name (online), the track (the host's),
	// host, join, back.
	[HideInInspector]
	public iGUILabel label226;
	[HideInInspector]
	public iGUIDropDownList dropDownList2;
	[HideInInspector]
	public iGUITextfield textfield3;
	[HideInInspector]
	public iGUITextfield textfield4;
	[HideInInspector]
	public iGUIButton button141;
	[HideInInspector]
	public iGUIButton button142;
	[HideInInspector]
	public iGUIButton button143;
	// container3: the players, the chat, the chat line, send, ready, fight, leave.
	[HideInInspector]
	public iGUILabel label227;
	[HideInInspector]
	public iGUILabel label228;
	[HideInInspector]
	public iGUITextfield textfield5;
	[HideInInspector]
	public iGUIButton button144;
	[HideInInspector]
	public iGUIButton button145;
	[HideInInspector]
	public iGUIButton button146;
	[HideInInspector]
	public iGUIButton button147;

	static int GO2_mode { get { return (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue; } }

	void Start () {
		textfield3.value = XML_DB.g_Rec_Name;
		textfield4.value = XML_DB.g_strOnlineRoomName;
		dropDownList2.options = new GUIContent[XML_DB.g_lis_SceneMulti.Count];
		for( int i = 0; i < dropDownList2.options.Length; i++ ) dropDownList2.options[i] = new GUIContent("Track " + (XML_DB.g_lis_SceneMulti[i].SceneID + 1));
	}

	void Update () {
		if( !root2.enabled ) return;

		// A page's widgets show with it; fight is the host's.
		label226.enabled = dropDownList2.enabled = textfield3.enabled = button141.enabled = button142.enabled = button143.enabled = container1.enabled;
		textfield4.enabled = container1.enabled && GO2_mode == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay;
		label227.enabled = label228.enabled = textfield5.enabled = button144.enabled = button145.enabled = button147.enabled = container3.enabled;
		button146.enabled = container3.enabled && NetCoreWork.g_n_Server == 1;

		if( GO2_mode == 15 ) label226.label.text = "Bluetooth";
		if( GO2_mode == 20 ) label226.label.text = "Wi-Fi";
		if( GO2_mode == 25 ) {
			PhotonCore.Init();
			label226.label.text = "Online\n" + PhotonCore.g_str_Msg2;
		}

		// A room whose host is gone is left.
		if( container3.enabled && NetCoreWork.g_n_ServerDown == 1 ) {
			Leave();
			return;
		}

		// The room's texts are made again every frame, which meets a request to update them.
		g_bReq_LangUpdate = false;
		NetCoreWork.g_b_ReqUpdate = false;
		if( container3.enabled ) Room_Update();
	}

	/// <summary>The room's players with their state, and the chat, oldest line first.</summary>
	void Room_Update () {
		string[] strStatus = { "waiting", "ready", "in battle" };
		string str = "";
		for( int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ ) {
			NetCoreWork.clsRoomMember w = NetCoreWork.g_lis_RoomMemeber[i];
			if( !w.bUse ) continue;
			str += i + ". " + w.strName + (w.nHost == 1 ? " (host) " : " ") + strStatus[Mathf.Clamp(w.nStatus, 0, 2)] + "\n";
		}
		label227.label.text = str;

		str = "";
		for( int i = NetCoreWork.g_lis_ChatMsg.Count - 1; i >= 0; i-- ) {
			if( NetCoreWork.g_lis_ChatMsg[i].strMsg != "" ) str += NetCoreWork.g_lis_ChatMsg[i].strName + ": " + NetCoreWork.g_lis_ChatMsg[i].strMsg + "\n";
		}
		label228.label.text = str;
	}

	/// <summary>Into the room page, under the player's name, with the tank chosen in the garage.</summary>
	void Enter_Room () {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_str_Name = textfield3.value;
		NetCoreWork.g_n_Sel_Car = (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
		NetCoreWork.g_n_Stage = 1;
		XML_DB.g_strOnlineRoomName = textfield4.value;
		container1.setEnabled(false);
		container3.setEnabled(true);
	}

	// host
	public void button141_ClickUp (iGUIButton caller) {
		Enter_Room();
		NetCoreWork.g_n_Sel_TrackMulti = XML_DB.g_lis_SceneMulti[dropDownList2.selectedIndex].SceneID;
		if( GO2_mode == 15 ) BTooth.CreateServer();
		if( GO2_mode == 20 ) NetCoreWork.g_n_WIFI_ConStage = 1;
		if( GO2_mode == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay ) PhotonCore.CreateRoom(g_str_OnlineRoom_Header + textfield4.value);
	}

	// join
	public void button142_ClickUp (iGUIButton caller) {
		Enter_Room();
		if( GO2_mode == 15 ) BTooth.ConnectServer();
		if( GO2_mode == 20 ) NetCoreWork.g_n_WIFI_ConStage = 11;
		if( GO2_mode == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay ) PhotonCore.JoinRoom(g_str_OnlineRoom_Header + textfield4.value);
	}

	// back to the menu
	public void button143_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Leave();
	}

	// chat
	public void button144_ClickUp (iGUIButton caller) {
		if( textfield5.value == "" ) return;
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send_Chat_Msg(textfield5.value);
		textfield5.value = "";
	}

	// ready
	public void button145_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send2All_Car_Set();
	}

	// fight: the host starts the battle when every seated player, the host included, is ready
	public void button146_ClickUp (iGUIButton caller) {
		if( NetCoreWork.g_n_Server != 1 ) return;
		foreach( NetCoreWork.clsRoomMember w in NetCoreWork.g_lis_RoomMemeber ) if( w.bUse && w.nStatus != 1 ) return;
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send2AllFight();
	}

	// leave the room
	public void button147_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Leave();
	}

	/// <summary>Out of the room and back to the menu: the others hear of it, the connection closes.</summary>
	void Leave () {
		if( NetCoreWork.g_n_ChatRoomSeqID != -1 ) NetCoreWork.Client_Quit(NetCoreWork.g_str_PlayerID);
		if( GO2_mode == 15 ) {
			BTooth.BT_Disconnect();
			Network.Disconnect();
		}
		if( GO2_mode == 20 ) {
			// The discovery socket closes once it has done its work (a client's lookup still waiting keeps it).
			NetCoreWork.g_b_WiFIUDP_BroadCast = false;
			if( NetCoreWork.g_n_WIFI_ConStage == 2 || (NetCoreWork.g_n_WIFI_ConStage == 12 && (Network.peerType != NetworkPeerType.Disconnected || NetCoreWork.g_n_ServerDown == 1)) ) NetCoreWork.g_b_Req_Del_UDP = true;
			NetCoreWork.g_n_WIFI_ConStage = 0;
			Network.Disconnect();
		}
		if( GO2_mode == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay ) PhotonNetwork.LeaveRoom();
		NetCoreWork.Reset();
		container3.setEnabled(false);
		container1.setEnabled(true);
		root2.setEnabled(false);
		iGUICode_World.root1.setEnabled(true);
	}
}
