/*
 * Receives Photon callbacks on an object kept alive across scene loads, appends a text log of them
 * to g_str_Msg0, and mirrors room events into NetCoreWork's static state. The static Init,
 * CreateRoom and JoinRoom wrap PhotonNetwork calls so other code can start the connection and
 * rooms. Each frame Update rebuilds the room-list text in g_str_Msg2 and, in multiplayer mode,
 * periodically prunes room members that Photon no longer lists. Players are identified everywhere
 * as "_" + Photon ID + "_", so the member UIDs in NetCoreWork and the Photon player list can be
 * compared as strings.
 */
using UnityEngine;

public class PhotonCore : Photon.MonoBehaviour
{
    
    public static string			g_str_GameVersion	= string.Empty;		// The version of this build
    public static string			g_str_Msg0			= string.Empty;		// Message
    public static string			g_str_Msg1			= string.Empty;		// Statistice
    public static string			g_str_Msg2			= string.Empty;		// Lobby & Room 
    
    
    /// <summary>
    /// Starts at 0, becomes 1 in OnConnectedToPhoton and -1 in OnFailedToConnectToPhoton; Init only
    /// attempts a connection while it is 0.
    /// </summary>
    public static int				g_n_PhotonInit		= 0;
    
    
    private string                  gameVersion			= "v1.0";		// The version of this build
    private int						PlayerConnect;		
    private string					g_str_RoomName		= string.Empty;
    private string					g_str_PlayerName	= string.Empty;
    
    /// <summary>
    /// Accumulates frame time so the member check in Check_Photon_PlayerList runs about once every
    /// 3 seconds.
    /// </summary>
    private float					g_fTime2Refresh		= 0;
    
	void Awake()
	{
		// Copied into the static field so the static Init can pass it to ConnectUsingSettings.
		g_str_GameVersion = gameVersion;
		DontDestroyOnLoad(transform.gameObject);
	}	
	
	
	void Start()
	{	
	}
    
	/// <summary>
	/// Removes a room member whose UID matches no current Photon player, for example "_2_" when
	/// only player 1 is listed; it stops after the first removal, so several stale members are
	/// cleared one per 3-second pass.
	/// </summary>
	void Check_Photon_PlayerList()
	{
        // Outside multiplayer mode it returns before the timer advances, so no check and no timing
        // happen.
        if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay )
            return;
	    
		g_fTime2Refresh += Time.deltaTime;
   		if(g_fTime2Refresh < 3f)
			return;
		else
			g_fTime2Refresh = 0;

	    // The timer has already been reset here, so a disconnected client waits another 3 seconds
	    // before trying again.
	    if(!PhotonNetwork.connected )
		    return;
	    
	    bool			bFind		= false;
	    for(int i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
	    {
			if(!NetCoreWork.g_lis_RoomMemeber[ i ].bUse)
				continue;
			
			bFind = false;
		    for(int j=0; j < PhotonNetwork.playerList.Length; j++)
		    {		
				// Player ID 7 is formatted as "_7_" to match the UID format that Member_Add
				// stores.
				if(NetCoreWork.g_lis_RoomMemeber[ i ].strUID == "_" + PhotonNetwork.playerList[ j ].ID.ToString() + "_" )
					bFind = true;		
		    }
		    
		    if(!bFind)
		    {
				NetCoreWork.Member_Remove( NetCoreWork.g_lis_RoomMemeber[ i ].strUID);
				break;
		    }
	    }
	    
	    
	    
	    
	}

    // ACT:
	void Update()
	{
		Check_Photon_PlayerList();
		
        // Cleared and rebuilt every frame; a room "R1" holding 2 of 6 players adds the line "2/6
        // R1".
        g_str_Msg2 = string.Empty;
        RoomInfo[] roomList = PhotonNetwork.GetRoomList();
        foreach(RoomInfo room in roomList)
        {
            g_str_Msg2 += (room.playerCount + "/" + room.maxPlayers + "  " + room.name + "\n");
        }
	}
	
    static public void Init()
	{	
	    
	    
		if(!PhotonNetwork.connected && g_n_PhotonInit == 0 )
			PhotonNetwork.ConnectUsingSettings(g_str_GameVersion);
	}
    
    
    
    
	/// <summary>
	/// Rooms are created visible and open with a limit of 6 players.
	/// </summary>
	static public void CreateRoom( string sRoomName) {     PhotonNetwork.CreateRoom(sRoomName, true, true, 6); }
	static public void JoinRoom( string sRoomName) {       PhotonNetwork.JoinRoom(sRoomName);}
	
	static public void SendChat( string sMsg)
	{
	}
	
  
    void OnConnectedToPhoton() 
    {    
		g_str_Msg0 += "SupportLogger OnConnectedToPhoton().\n";
		
		print("SupportLogger OnConnectedToPhoton().");
		g_n_PhotonInit = 1;
	}
	
	public void OnFailedToConnectToPhoton(DisconnectCause cause) 
	{
		g_str_Msg0 += "SupportLogger OnFailedToConnectToPhoton(" + cause + ").\n";
		g_n_PhotonInit = -1;
	}
	
	public void OnJoinedLobby() 
	{
		g_str_Msg0 += "SupportLogger OnJoinedLobby\n";
	}

	public void OnLeftLobby() 
	{
		g_str_Msg0 += "OnLeftLobby\n";
	}	
	
	public void OnDisconnectedFromPhoton() 
	{
		g_str_Msg0 += "OnDisconnectedFromPhoton\n";
		print("OnDisconnectedFromPhoton");
	}	
	
	public void OnJoinedRoom() 
	{    
		g_str_Msg0 += "SupportLogger OnJoinedRoom\n";
		g_str_Msg0 += "PlayerID " + PhotonNetwork.player.ID + " Name " + PhotonNetwork.player.name + "\n";
		
		// Records this client's own UID and flags the connection for NetCoreWork once a room is
		// joined.
		NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID.ToString() + "_";
		NetCoreWork.g_n_Connect2Server = 1;
	}
	
	public void OnCreatedRoom()
	{
		g_str_Msg0 += "SupportLogger OnCreatedRoom(" + PhotonNetwork.room + "). " + PhotonNetwork.lobby + " GameServer:" + PhotonNetwork.ServerAddress + "\n";

		// The client that created the room marks itself as server and host in NetCoreWork.
		NetCoreWork.g_n_ServerInitialized	= 1;
		
		NetCoreWork.g_n_Server				= 1;
		NetCoreWork.g_str_PlayerID			= "_" + PhotonNetwork.player.ID.ToString() + "_";


		NetCoreWork.SetThisBeHost();
	
	}
	
	public void OnPhotonCreateRoomFailed()
	{
		g_str_Msg0 += "OnPhotonCreateRoomFailed\n";
	}
	
	public void OnLeftRoom()
	{
		g_str_Msg0 += "SupportLogger OnLeftRoom().\n";
	}
	
    public void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
	{
        NetCoreWork.Member_Add( "_" + newPlayer.ID.ToString() + "_");

		
		g_str_Msg0 += "Player connected " + newPlayer.ID + " " + newPlayer.name + "\n";
		
        if (PhotonNetwork.isMasterClient)
        {

        }
	}

	public void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
	{
	    // A leaving player is dropped from the member list, an update is requested and
	    // NetCoreWork.Client_Quit is told using the same UID format.
	    NetCoreWork.Member_Remove( "_" + otherPlayer.ID.ToString() + "_");
	    NetCoreWork.g_b_ReqUpdate = true;

	    NetCoreWork.Client_Quit( "_" + otherPlayer.ID.ToString() + "_");

		g_str_Msg0 += "Player disconnected " + otherPlayer.ID + " " + otherPlayer.name + "\n";
		

		
		
		
        if (PhotonNetwork.isMasterClient)
        {
        }
	} 
	
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}
	
	public void OnMasterClientSwitched(PhotonPlayer newMasterClient)
	{
	    g_str_Msg0 += "master client switched\n";
	}
	
	public virtual void OnConnectedToMaster()
	{
	    g_str_Msg0 += "connected to mater\n";
	}
	
	public virtual void OnPhotonRandomJoinFailed()
	{
		g_str_Msg0 += "photonradomjoinfailed\n";
	}
	
	
}
