/*
 * Keeps room, chat and in-match state for a networked tank game in static fields, and relays it
 * either through Unity's legacy NetworkView RPCs on WiFi or through PhotonWork in multiplay mode.
 * On WiFi a host starts a server and multicasts "GameServer" every second, while a client listens
 * on the multicast group, takes the sender's address, and retries Network.Connect until connected.
 * Room and lobby traffic is a single RPC, NetMsg2, whose first code string picks the action.
 * Gameplay traffic (car state, shots, items) uses dedicated RPCs that look up the sender's seat
 * index. Start must run before any other member, because every path indexes the six-seat member
 * list and the twenty-line chat list it builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;


public class NetCoreWork : MonoBehaviour 
{
    /// <summary>
    /// Set to 1 by Member_Remove when this peer inherits host in multiplay mode; Reset clears it.
    /// </summary>
    public static int g_n_ServerInitialized = 0;

    /// <summary>
    /// Starts above the 60-frame threshold, so the first Update that finds this peer connected but
    /// unseated sends the join request at once rather than waiting about a second.
    /// </summary>
    private int g_nRunCount = 120;

    public static string g_str_Msg0 = "";
    public static string g_str_Msg1 = "";
    public static string g_str_Msg2 = "";

    public static string g_str_PlayerID = "";
    public static string g_str_Name = "";
    public static int g_n_ChatRoomSeqID = -1;
    /// <summary>
    /// Countdown value received through code "60"; -1 means none has arrived.
    /// </summary>
    public static int g_n_CountDown = -1;

    private static NetworkView g_networkView;
    
    public static int server_port = 5001;
    /// <summary>
    /// "none" is the sentinel MakeConnection waits on until ServerLookup stores a host address.
    /// </summary>
    private string server_ip = "none";

    public static int g_n_Laps = 1;

    public static int g_n_Server = 0;
    public static int g_n_Connect2Server = 0;
    /// <summary>
    /// Set and read only by other parts of the game; the networking in this class never touches it.
    /// </summary>
    public static int g_n_ServerDown = 0;
    /// <summary>
    /// Lobby and match phase of this peer. Send2All_Car_Set sets it to 2 and the "038" start
    /// message moves 2 to 3; Send2All_MyStatus sends it so others can derive a seat status.
    /// </summary>
    public static int g_n_Stage = 0;
    public static int g_n_Sel_Car = 0;
    public static int g_n_Sel_Track = 0;

    /// <summary>
    /// Raised by almost every NetMsg2 case so the UI knows to redraw; nothing here clears it.
    /// </summary>
    public static bool g_b_ReqUpdate = false;
    public static bool g_b_BattleLaunch = false;

    public static int g_nRec_Daily_Score_Multi = 0;
    public static int g_nRec_Acc_Score_Multi = 0;

    public static bool g_b_Req_ReadyButtonHide = false;
    public static int g_Result_Score_Got = 0;
    /// <summary>
    /// 1 when a member still in battle leaves the room, 2 when a member returns to the chat room
    /// while this peer's stage is below 10; the match start resets it to 0.
    /// </summary>
    public static int g_n_OtherGameQuit = 0;
    public static int g_n_GameVersion = 100;

    public static bool g_b_BToothLock = false;
    public static bool g_b_ReqDownloadNewGameVersion = false;

    
    
    /// UDP broadcast
    private int startup_port = 5101;
    public static string g_str_RoomName_Disp = "";

    /// <summary>
    /// A multicast group address: the host sends to it and clients join it on startup_port.
    /// </summary>
    private IPAddress group_address = IPAddress.Parse("224.0.0.224");
    /// <summary>
    /// True while this instance belongs to the multicast group, so the Update cleanup drops
    /// membership only once.
    /// </summary>
    public bool g_b_WiFIUDP_Join = false;
    /// <summary>
    /// Keeps the StartBroadcast coroutine running; clearing it ends the loop at its next one-second
    /// tick.
    /// </summary>
    public static bool g_b_WiFIUDP_BroadCast = false;
    
    public static int g_n_Sel_TrackMulti = 0;
    public static bool g_b_Req_Del_UDP = false;

    /// <summary>
    /// Connection step counter: 1 asks for server creation and 11 for client discovery, and
    /// WIFI_Update_Centre moves each to the next value so the action runs once.
    /// </summary>
    public static int g_n_WIFI_ConStage = 0;

    private UdpClient udp_client;
    private IPEndPoint remote_end;

    /// <summary>
    /// Raised by the "038" match start and consumed in Update after a one-second delay.
    /// </summary>
    private bool g_b_ReqLoadLevel = false;
    private float g_f_Time2LoadLevel = 0.0f;

    /// <summary>
    /// One seat in the six-seat room. Its index in g_lis_RoomMemeber is the room position carried
    /// by every gameplay RPC.
    /// </summary>
    public class clsRoomMember
    {
        /// <summary>
        /// Initialised to false in Start and never read in this class.
        /// </summary>
        public bool bReqUpdate;
        /// <summary>
        /// Marks the seat as occupied; every lookup by player ID also checks it, so cleared seats
        /// with stale IDs are never matched.
        /// </summary>
        public bool bUse;
        public int nCarPos;
        public string strUID;
        public string strStatus;
        public string strName;
        /// <summary>
        /// 1 on the seat holding host; Member_Remove moves it in multiplay mode.
        /// </summary>
        public int nHost;
        public int nThisHost;
        public int nSelCar;
        public string ParticipantId;
        public int nRunCount;
        public string strEquip;
        public int nStatus;
        //stage
        // 0 wait
        // 1 ready
        // 2 in battle

        public GameObject g_obj;
        /// <summary>
        /// Tank controller of this seat's vehicle; the gameplay RPCs do nothing for a seat while it
        /// or g_obj is null.
        /// </summary>
        public Tank_AI g_scp_RCar2;

        public int nRank;
        public int nScore;
        public string strStatistics;

        public int nGameVersion;

        /// <summary>
        /// Set when the member leaves mid-game, either by disconnecting or by sending "100"; the
        /// match start clears it.
        /// </summary>
        public bool bWithdraw;
    }

    public class clsChatMsg
    {
        public string strName;
        public string strMsg;
    }

    /// <summary>
    /// Seats indexed 0 to 5, created once in Start and reused; members are never added or removed,
    /// only flagged through bUse.
    /// </summary>
    public static List<clsRoomMember> g_lis_RoomMemeber;
    /// <summary>
    /// Chat history with the newest line at index 0; code "000" shifts older lines down and drops
    /// the twentieth.
    /// </summary>
    public static List<clsChatMsg> g_lis_ChatMsg;

    /// <summary>
    /// Clears connection flags and seat identity for a new session without reallocating the lists,
    /// so Start must already have run. Rank, score, car choice and the scene objects on each seat
    /// are left as they are.
    /// </summary>
    public static void Reset()
    {
        g_n_ServerInitialized = 0;
        g_str_Msg0 = "";
        g_str_Msg1 = "";
        g_str_PlayerID = "";
        g_n_Server = 0;
        g_n_Connect2Server = 0;
        g_n_ChatRoomSeqID = -1;
        g_n_ServerDown = 0;
        g_n_Stage = 0;

        g_b_ReqDownloadNewGameVersion = false;

        for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
        {
            g_lis_RoomMemeber[i].bUse = false;
            g_lis_RoomMemeber[i].strUID = "";
            g_lis_RoomMemeber[i].strName = "";
            g_lis_RoomMemeber[i].nThisHost = 0;
            g_lis_RoomMemeber[i].nHost = 0;
            g_lis_RoomMemeber[i].strEquip = "";
            g_lis_RoomMemeber[i].strStatistics = "";

            g_lis_RoomMemeber[i].nGameVersion = 100;

            g_lis_RoomMemeber[i].bWithdraw = false;
            g_lis_RoomMemeber[i].nStatus = 0;
        }
    }

    //---------------------------------
    void Awake()
	{
		// Keeps this component alive across Application.LoadLevel, so the match scene still
		// receives RPCs on the same NetworkView.
		DontDestroyOnLoad(this);
    }

    public static bool g_b_InitCreate = false;
    //---------------------------------
    void Start () 
    {
        // The static guard means only the first instance ever creates the lists and captures the
        // NetworkView; later instances leave the shared state alone.
        if (!g_b_InitCreate)
        {
            g_b_InitCreate = true;
            g_networkView = GetComponent<NetworkView>();

            g_lis_RoomMemeber = new List<clsRoomMember>();

            for (int i = 0; i < 6; i++)
            {
                clsRoomMember w = new clsRoomMember();

                w.bReqUpdate = false;
                w.bUse = false;
                w.nCarPos = i;
                w.strName = "";
                w.strUID = "";
                w.strStatus = "Wait";
                w.nHost = 0;
                w.nSelCar = 0;
                w.ParticipantId = "none";
                w.nRunCount = 0;

                w.strEquip = "";

                w.nRank = -1;
                w.nScore = 0;
                w.strStatistics = "";

                w.nGameVersion = 100;
                
                g_lis_RoomMemeber.Add(w);
            }

            g_lis_ChatMsg = new List<clsChatMsg>();
            for (int i = 0; i < 20; i++)
            {
                clsChatMsg w = new clsChatMsg();
                w.strMsg = "";
                w.strName = "";
                g_lis_ChatMsg.Add(w);
            }
        }
    }

    //---------------------------------
	void Update () 
    {
        // Tears down the UDP discovery socket on request: it leaves the multicast group if joined,
        // and also closes the client when the mode value is 20.
        if (g_b_Req_Del_UDP)
        {
            g_b_Req_Del_UDP = false;
            if (g_b_WiFIUDP_Join)
            {
                g_b_WiFIUDP_Join = false;
                print("del udp");
                udp_client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DropMembership, new MulticastOption(group_address, Network.LanInterface));
            }
            if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20) //wifi host only
            {
                udp_client.Close();
            }
        }

        // While connected but still without a seat, resend join code "010" every 61 frames; with
        // the initial count of 120 the first send happens on the first such frame.
        if (g_n_Connect2Server == 1 && g_n_ChatRoomSeqID == -1)
        {
            g_nRunCount++;
            if (g_nRunCount > 60)
            {
                g_nRunCount = 0;
                Send(0, "010", g_str_PlayerID, "", "");
            }
        }

        WIFI_Update_Centre();

        //---------------------
        if (g_b_ReqLoadLevel)
        {
            // Delays the scene load by just over one second of accumulated frame time after the
            // match start message, then loads the scene listed for the chosen multiplayer track.
            g_f_Time2LoadLevel += Time.deltaTime;
            if (g_f_Time2LoadLevel > 1.0f)
            {
                g_f_Time2LoadLevel = 0.0f;
                g_b_ReqLoadLevel = false;

                string str = XML_DB.g_lis_Scene[g_n_Sel_TrackMulti].strLoadScene;
                Application.LoadLevel(str);
            }
        }
	}

    //--------------------------------
    private void WIFI_Update_Centre()
    {
        //-----------------------
        /// UDP server create
        if (g_n_WIFI_ConStage == 1)
        {
            // The stage advances before the call so the server is created on only one frame, even
            // though the stage stays at 2 afterwards.
            g_n_WIFI_ConStage = 2;
            WIFI_CreateServer();
        }
        //-----------------------
        /// UDP client join
        else if (g_n_WIFI_ConStage == 11)
        {
            g_n_WIFI_ConStage = 12;
            WIFI_JoinServer_Auto();
        }
    }

    /// <summary>
    /// Starts a legacy Unity server that accepts six connections on server_port without NAT
    /// punch-through, then starts the once-per-second discovery broadcast.
    /// </summary>
    private void WIFI_CreateServer()
    {
        //start server
        Network.InitializeServer(6, server_port, false);

        g_b_WiFIUDP_BroadCast = true;
        StartCoroutine(StartBroadcast()); //coroutine
    }

    //------------------------------------
    private void WIFI_JoinServer_Auto()
    {
        // Binds the listener only once per join; the connection coroutine is still started on
        // every call.
        if (!g_b_WiFIUDP_Join)
        {
            remote_end = new IPEndPoint(IPAddress.Any, startup_port);
            
            // Listens on every local address at startup_port, the port the host broadcasts to.
            udp_client = new UdpClient(remote_end);
            udp_client.JoinMulticastGroup(group_address, Network.LanInterface);
            // Starts a single asynchronous receive. Only one datagram is read, because
            // ServerLookup does not begin another.
            udp_client.BeginReceive(new AsyncCallback(ServerLookup), null);
            g_b_WiFIUDP_Join = true;
        }
        StartCoroutine(MakeConnection()); //coroutine
    }

    //--------------------------------
    IEnumerator StartBroadcast()
    {
        // Sending socket: it joins the group and pins outgoing multicast to the LAN interface, so
        // the announcement leaves on the adapter that Network reports.
        udp_client = new UdpClient();
        udp_client.JoinMulticastGroup(group_address, Network.LanInterface);
        udp_client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, Network.LanInterface.GetAddressBytes());

        remote_end = new IPEndPoint(group_address, startup_port);

        while (true)
        {
            if (!g_b_WiFIUDP_BroadCast)
            {
                print("terminate UDP create room ");
                yield break;
            }
            /// this IP sent. 
            byte[] buffer = Encoding.ASCII.GetBytes("GameServer");
            // The payload is never checked by ServerLookup; any datagram on the port supplies the
            // server address.
            udp_client.Send(buffer, buffer.Length, remote_end);
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Runs as the BeginReceive callback, outside Unity's main thread. EndReceive overwrites
    /// remote_end with the sender, whose address becomes the server to connect to.
    /// </summary>
    void ServerLookup(IAsyncResult ar)
    {
        udp_client.EndReceive(ar, ref remote_end);

        string ip = remote_end.Address.ToString();

        // The address goes last: MakeConnection appends to g_str_Msg0 once it sees it.
        g_str_Msg0 += "Server: " + ip + "\n";
        // Storing the address releases the wait loop in MakeConnection.
        server_ip = ip;
    }

    //------------------------------------
    IEnumerator MakeConnection()
    {
        // Polls once per frame until a broadcast has been received.
        while (server_ip == "none")
        {
            yield return null;
        }

        // Retries roughly once per second, logging each attempt and its result to g_str_Msg0,
        // until the peer is no longer disconnected.
        while (Network.peerType == NetworkPeerType.Disconnected)
        {
            g_str_Msg0 += "connecting: " + server_ip + ":" + server_port + "\n";
            NetworkConnectionError cE = Network.Connect(server_ip, server_port);
            g_str_Msg0 += "status: " + cE + "\n";
            yield return new WaitForSeconds(1.0f);
        }
    }
    //-----------------------------------
    public static void SetThisBeHost()
    {
        g_lis_RoomMemeber[0].nHost = 1;
        g_lis_RoomMemeber[0].strUID = g_str_PlayerID;
        g_lis_RoomMemeber[0].strName = g_str_Name;
        g_n_ChatRoomSeqID = 0;
        g_lis_RoomMemeber[0].bUse = true;

        Send2All_MyStatistics();
    }
    //------------------------------------
    //  Trap receive from other
    [RPC]
    public void NetMsg_Traps(int _Type, Vector3 v3pos, Quaternion qRot)
    { 
    
    }
    //------------------------------------
    //  Item receive from other
    [RPC]
    public void NetMsg_ItemsTNK(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos)
    {
        // Ignores items for seats that are out of range or that have no spawned tank, for example
        // before the match scene has created them.
        if (nRoomPos >= 0 &&
            nRoomPos < g_lis_RoomMemeber.Count &&
            g_lis_RoomMemeber[nRoomPos].g_obj != null &&
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2 != null)
        {
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.TriggerItemsTNK_Net(nType, v3Pos);
        }
    }
    //------------------------------------
    //  Car shot send to other
    public static void Send2O_CarShoot(int nType, Vector3 v3HitPos, Quaternion quaHitRot, string strBulletName, Vector3 v3FirePos, Quaternion quaFireRot)
    {
        // Any mode other than multiplay uses Unity RPC to the other peers, tagged with this
        // player's ID and seat; multiplay forwards the same data to PhotonWork.
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)  //for wifi connection
        {
            g_networkView.RPC("NetMsg_Shoot", RPCMode.Others, new object[]{g_str_PlayerID, g_n_ChatRoomSeqID, nType, v3HitPos, quaHitRot, strBulletName,
            v3FirePos, quaFireRot});
        }
        else
        {
            PhotonWork.Send2O_CarShoot(nType, v3HitPos, quaHitRot, strBulletName, v3FirePos, quaFireRot);
        }
    }
    //------------------------------------
    //  Car shot receive from other
    [RPC]
    public void NetMsg_Shoot(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos, Quaternion quaRot, string strBName, Vector3 v3FirePos, Quaternion quaFirerot)
    {
        // The same guard as the item RPC: the shot is replayed on the sender's tank only when its
        // seat holds a live object and controller.
        if (nRoomPos >= 0 && 
            nRoomPos < g_lis_RoomMemeber.Count &&
            g_lis_RoomMemeber[nRoomPos].g_obj != null &&
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2 != null)
        {
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.Fire_Net(nType, v3Pos, quaRot, strBName, v3FirePos, quaFirerot);
        }
    }

    //------------------------------------
    //  Item send to other
    public static void Send2O_ItemsTNK(int nType, Vector3 v3HitPos)
    {
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)  //for wifi connection
        {
            g_networkView.RPC("NetMsg_ItemsTNK", RPCMode.Others, new object[]{g_str_PlayerID, g_n_ChatRoomSeqID, nType, v3HitPos});
        }
        else
        {
            PhotonWork.Send2O_ItemsTNK(nType, v3HitPos);
        }
    }
    //------------------------------------
    public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot)
    {
        // In multiplay mode nothing is sent for traps.
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)  //for wifi connection
        {
            g_networkView.RPC("NetMsg_Traps", RPCMode.Others, new object[] { nType, v3Pos, quaRot });
        }
        else
        {
        }
    }
    //------------------------------------
    //  Car state send to other
    public static void Send2O_CarInfo(int nSID, 
        Vector3 v3Velocity, Vector3 v3P, Quaternion qRot, Vector3 v3Steer, Vector3 v3Canon, Vector3 v3EulerTurret, Vector3 v3EulerCanon)
    {
        // Debug text showing the sequence ID of the last state sent.
        g_str_Msg2 = "carinfo " + nSID;
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)  //for wifi connection
        {
            g_networkView.RPC("NetMsg_Car", RPCMode.Others, new object[] { nSID,
            v3Velocity, g_str_PlayerID, g_n_ChatRoomSeqID, v3P, qRot, v3Steer, v3Canon, v3EulerTurret, v3EulerCanon });
        }
        else
        {
            PhotonWork.Send2O_CarInfo(nSID, v3Velocity, v3P, qRot, v3Steer, v3Canon, v3EulerTurret, v3EulerCanon);
        }
    }
    //------------------------------------
    //  Car state receive from other
    [RPC]
    public void NetMsg_Car(int nSID, Vector3 v3Velocity, string strPlayer, int nRoomPos, Vector3 v3Pos, Quaternion quaRot, 
        Vector3 v3Steer, Vector3 v3Canon, Vector3 v3EulerTurret, Vector3 v3EulerCanon)
    {
        // Applies remote car state only when the sequence ID is newer than the last one applied,
        // so late or repeated packets are dropped.
        if (nRoomPos >= 0 &&
            nRoomPos < g_lis_RoomMemeber.Count &&
            g_lis_RoomMemeber[nRoomPos].g_obj != null &&
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2 != null &&

            nSID > g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID)
        {
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_nSID = nSID;
            // Gap between the local copy and the reported position, used to decide between a
            // velocity update and a blend toward the sender.
            float fDist = Vector3.Magnitude(g_lis_RoomMemeber[nRoomPos].g_obj.transform.position - v3Pos);

            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_v3_Steer_Dir = v3Steer;
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_v3_Canon_Dir = v3Canon;

            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_obj_Turret.transform.localEulerAngles = v3EulerTurret;
            g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_obj_Cannon.transform.localEulerAngles = v3EulerCanon;

            //-----------------------------------
            //  
            if (Mathf.Abs(v3Velocity.magnitude) <= 0.0f &&
                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1.0f)
            {
                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.0f;
            }
            //-----------------------------------
            //  
            if (fDist > 1.0f &&
                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1.0f)
            {
                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;

                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.05f;
            }
            else
            //-----------------------------------
            //  for better simulation earlier
            if (g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1.0f)
            {
                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;
                
            }else
            {
                // During a blend, position, rotation and velocity move toward the reported values
                // by the current rate. The rate grows by 0.05 per message, so starting from 0.05
                // it takes about twenty messages to reach 1 and end the blend.
                g_lis_RoomMemeber[nRoomPos].g_obj.transform.position =
                (Vector3.Lerp(g_lis_RoomMemeber[nRoomPos].g_obj.transform.position, v3Pos, g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate));

                g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation = (Quaternion.Lerp(g_lis_RoomMemeber[nRoomPos].g_obj.transform.rotation, quaRot,
                    g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate));

                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity = Vector3.Lerp(g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.rigidbody.velocity, v3Velocity,
                    g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate);

                g_lis_RoomMemeber[nRoomPos].g_scp_RCar2.g_f_LerpRate += 0.05f;
            }
        }
    }
    //------------------------------------------------------------------
    [RPC]
    public void NetMsg2(string strPlayer, string strA, string strB, string strC, string strD)
    {
        // Dispatches on the code in strA. strPlayer is always the sender's ID, while strB to strD
        // carry code-specific data, so most handlers find the sender's seat by matching its ID.
        switch (strA)
        {
            case "000": //all Chat
                {
                    // Shifts each line down one slot, from 18 to 19 and so on down to 0 to 1, so
                    // the oldest line is overwritten and slot 0 is free for the new one.
                    for (int i = 19; i > 0; i--)
                    {
                        g_lis_ChatMsg[i].strName = g_lis_ChatMsg[i - 1].strName;
                        g_lis_ChatMsg[i].strMsg = g_lis_ChatMsg[i - 1].strMsg;
                    }

                    g_lis_ChatMsg[0].strName = strC;
                    g_lis_ChatMsg[0].strMsg = strD;
                    g_b_ReqUpdate = true;
                }break;

            case "010":
                {
                    // A join request; Member_Add ignores it on every peer except the server.
                    Member_Add(strB);
                    g_b_ReqUpdate = true;
                }break;
            
            case "012":
                {
                    Member_Remove(strB);
                    g_b_ReqUpdate = true;
                }break;

            case "011": //room seat assigned
                {
                    // Only the peer whose ID is in strB and which has no seat yet takes the seat
                    // index from strD; int.Parse throws if strD is not numeric.
                    if (strB == g_str_PlayerID && g_n_ChatRoomSeqID == -1)
                    {
                        g_n_ChatRoomSeqID = int.Parse(strD);
                        if (g_n_ChatRoomSeqID >= 0 && g_n_ChatRoomSeqID < g_lis_RoomMemeber.Count)
                        {
                            g_str_Msg1 += "g_n_ChatRoomSeqID " + g_n_ChatRoomSeqID + g_str_Name;
                            g_lis_RoomMemeber[g_n_ChatRoomSeqID].strUID = g_str_PlayerID;
                            g_lis_RoomMemeber[g_n_ChatRoomSeqID].strName = g_str_Name;
                            g_lis_RoomMemeber[g_n_ChatRoomSeqID].bUse = true;
                        }
                    }

                    // These replies run on every peer that receives "011", not only the newly
                    // seated one: each announces its entry, statistics and status, and the server
                    // also pushes the track and its car.
                    Send(0, "020", g_str_PlayerID, g_str_Name, g_n_ChatRoomSeqID.ToString());
                    Send2All_MyStatistics();
                    Send2All_MyStatus();
                    if (g_n_Server == 1)
                    {
                        S2C_Track_Set();
                        Send2All_MyCar();
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "020": ///Enter Req
                {
                    // Records the announced member in the given seat; out-of-range positions are
                    // skipped, but the car reply below is still sent.
                    int nPos = int.Parse(strD);
                    if (nPos >= 0 && nPos < g_lis_RoomMemeber.Count)
                    {
                        g_lis_RoomMemeber[nPos].strUID = strB;
                        g_lis_RoomMemeber[nPos].strName = strC;
                        g_lis_RoomMemeber[nPos].bUse = true;
                        // On WiFi, seat 0 always belongs to the host that called SetThisBeHost, so
                        // the flag is restored there.
                        if (nPos == 0 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay) //for wifi
                        {
                            g_lis_RoomMemeber[nPos].nHost = 1;
                        }
                        
                        g_str_Msg1 += strB + strC;
                    }

                    // A peer already at stage 2 resends its full car setup with Send2All_Car_Set,
                    // so the newcomer sees it as ready; otherwise it sends only the selected car.
                    if (g_n_Stage == 2)
                    {
                        Send2All_Car_Set();
                    }
                    else
                    {
                        Send2All_MyCar();
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "025": //my statistics
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            g_lis_RoomMemeber[i].strStatistics = strB;
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "030": //track set 
                {
                    // Both values come from S2C_Track_Set; a non-numeric field throws.
                    g_n_Sel_TrackMulti = int.Parse(strB);
                    g_n_Laps = int.Parse(strC);

                    g_b_ReqUpdate = true;
                }break;

            case "035": //CarInfo Set
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        // Marks the seat ready only from waiting (status 0) and stores the car
                        // index and equipment string sent by Send2All_Car_Set. strB holds the
                        // player ID there, so strB is matched instead of the sender.
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strB && g_lis_RoomMemeber[i].nStatus == 0)
                        {
                            g_lis_RoomMemeber[i].nSelCar = int.Parse(strC);
                            g_lis_RoomMemeber[i].strEquip = strD;

                            g_lis_RoomMemeber[i].nStatus = 1;
                            break;
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "036": //Ready Check UnSet
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            // Status goes back to waiting for the sender's seat.
                            g_lis_RoomMemeber[i].nStatus = 0;
                            break;
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "038":
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        // Clears results and withdraw flags on every seat, including empty ones,
                        // before a new match.
                        g_lis_RoomMemeber[i].nRank = -1;
                        g_lis_RoomMemeber[i].nScore = 0;
                        g_lis_RoomMemeber[i].bWithdraw = false;
                    }
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        // Only ready seats move to in-battle; waiting seats stay out of the match.
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].nStatus == 1)
                        {
                            g_lis_RoomMemeber[i].nStatus = 2;
                        }
                    }

                    // A peer that is itself ready moves to stage 3, counts the game, saves, hides
                    // the banner and requests the delayed scene load in Update.
                    if (g_n_Stage == 2)
                    {
                        g_n_OtherGameQuit = 0;

                        g_n_Stage = 3;

                        XML_DB.g_lis_GV_I[62].nValue++; //stat total game 
                        XML_DB.GV_Save();
                        cdo_adv_work.Act_Hide_Banner();
                        g_b_ReqLoadLevel = true;
                    }
                }
                break;

            case "40": //selected car
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            g_lis_RoomMemeber[i].nSelCar = int.Parse(strB);
                            break;
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "50": //status and selected car
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        // The sender's stage is shifted down by one to give the seat status: stage
                        // 2 gives 1 (ready), stage 3 gives 2 (in battle) and stage 0 gives -1.
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            int n = int.Parse(strB);
                            g_lis_RoomMemeber[i].nStatus = n - 1;
                            g_lis_RoomMemeber[i].nSelCar = int.Parse(strC);
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "60":
                {
                    g_n_CountDown = int.Parse(strB);
                }break;

            case "90": //who is hurt.
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer &&
                            g_lis_RoomMemeber[i].g_scp_RCar2 != null)
                        {
                            // Shows the sender's armor text for two seconds with the defence value
                            // from strB.
                            g_lis_RoomMemeber[i].g_scp_RCar2.g_f_Time2ShowArmorText = 2.0f;
                            g_lis_RoomMemeber[i].g_scp_RCar2.g_nArmorDefend = int.Parse(strB);
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "100": //back2chatroom unfinished game
                {
                    // A peer whose own stage is below 10 records that another player went back to
                    // the chat room.
                    if (g_n_Stage < 10)
                    {
                        g_n_OtherGameQuit = 2;
                    }

                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            // Marks the sender as withdrawn and waiting, and also flags its tank
                            // if one is spawned.
                            g_lis_RoomMemeber[i].bWithdraw = true;
                            g_lis_RoomMemeber[i].nStatus = 0;
                            if (g_lis_RoomMemeber[i].g_scp_RCar2 != null)
                            {
                                g_lis_RoomMemeber[i].g_scp_RCar2.g_b_Withdraw = true;
                            }
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "101": //back2chatroom complete game
                {
                    if (g_n_Stage < 10)
                    {
                        g_n_OtherGameQuit = 2;
                    }

                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            // Unlike "100", a finished game only resets the status and does not
                            // mark a withdrawal.
                            g_lis_RoomMemeber[i].nStatus = 0;
                        }
                    }
                    g_b_ReqUpdate = true;
                }break;

            case "110":
                {
                    for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                    {
                        if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == strPlayer)
                        {
                            // Stores the sender's rank and score; no redraw flag is raised for
                            // this code.
                            g_lis_RoomMemeber[i].nRank = int.Parse(strB);
                            g_lis_RoomMemeber[i].nScore = int.Parse(strC);
                        }
                    }
                }break;
        }
    }

    /// <summary>
    /// Mode 0 sends to all peers, including this one, so the local NetMsg2 handler runs too; any
    /// other mode sends to the others only. Multiplay mode hands the call to PhotonWork unchanged.
    /// </summary>
    public static void Send(int nMode, string sA, string sB, string sC, string sD)
    {
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)  //for wifi connection
        {
            if (nMode == 0)
            {
                g_networkView.RPC("NetMsg2", RPCMode.All, new object[] { g_str_PlayerID, sA, sB, sC, sD });
            }
            else
            {
                g_networkView.RPC("NetMsg2", RPCMode.Others, new object[] { g_str_PlayerID, sA, sB, sC, sD });
            }
        }
        else
        { 
            PhotonWork.Send(nMode, sA, sB, sC, sD);
        }
    }


    //---------------------------------
    //board cast by server
    public static void Member_Add(string _DeviceID)
    {
        // Only the server assigns seats; other peers ignore join requests.
        if (g_n_Server != 1)
        {
            return;
        }
        bool bLocateFound = false;
        // A player who already holds a seat is not assigned a second one, so repeated join
        // requests do nothing.
        for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
        {
            if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == _DeviceID)
            {
                bLocateFound = true; break;
            }
        }
        if (!bLocateFound)
        {
            // Takes the lowest free seat and broadcasts its index with "011". When all six seats
            // are taken nothing is sent, and the client keeps sending its join request.
            for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
            {
                if (!g_lis_RoomMemeber[i].bUse)
                {
                    g_lis_RoomMemeber[i].bUse = true;
                    g_lis_RoomMemeber[i].strUID = _DeviceID;
                    g_lis_RoomMemeber[i].nStatus = 0;
                    //sending
                    Send(0, "011", _DeviceID , "", i.ToString());
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Broadcasts "012" with the leaving player's ID, so every peer, including this one, runs
    /// Member_Remove for it.
    /// </summary>
    public static void Client_Quit(string _DeviceID)
    {
        Send(0, "012", _DeviceID, "", "");
    }

    //---------------------------------
    //board cast by server
    public static void Member_Remove(string _DeviceID)
    {
        // Clears the first seat holding the ID. It sets nCarPos to -1, which Reset does not
        // restore, and flags the tank as withdrawn. A member still in battle (status 2) sets
        // g_n_OtherGameQuit to 1.
        int nOldHostPos = -1;
        bool bRemovedWasHost = false;
        for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
        {
            if (g_lis_RoomMemeber[i].bUse && g_lis_RoomMemeber[i].strUID == _DeviceID)
            {
                if (g_lis_RoomMemeber[i].nHost == 1)
                {
                    nOldHostPos = i;
                    bRemovedWasHost = true;
                }
                //----------------------
                if (g_lis_RoomMemeber[i].nStatus == 2) //set withdraw if game not complete
                {                    
                    g_n_OtherGameQuit = 1;
                }

                g_lis_RoomMemeber[i].bUse = false;
                g_lis_RoomMemeber[i].nCarPos = -1;
                g_lis_RoomMemeber[i].strUID = "";
                g_lis_RoomMemeber[i].strName = "";
                g_lis_RoomMemeber[i].nHost = 0;
                g_lis_RoomMemeber[i].bWithdraw = true;
                if (g_lis_RoomMemeber[i].g_scp_RCar2 != null)
                {
                    g_lis_RoomMemeber[i].g_scp_RCar2.g_b_Withdraw = true;
                }

                break;
            }
        }
        //--------------------------------
        //  change host
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay && nOldHostPos != -1 && bRemovedWasHost) //the removed member was host: pass host on (Photon multiplay only)
        {
            //find now setting event user.
            bool bNewHostIsSet = false;
            // In multiplay mode, host passes to the next used seat after the old host; if none is
            // found, it wraps to the first used seat from 0. Example: host in seat 2 leaves while
            // seats 0 and 4 are used, so seat 4 becomes host; if only seat 0 were used, seat 0
            // would.
            for (int i = nOldHostPos + 1; i < g_lis_RoomMemeber.Count; i++)
            {
                if (g_lis_RoomMemeber[i].bUse)
                {
                    g_lis_RoomMemeber[i].nHost = 1;
                    // The peer that inherits host switches itself to server, so it starts handling
                    // join requests.
                    if (g_lis_RoomMemeber[i].strUID == g_str_PlayerID)
                    {
                        g_n_Server = 1;
                        g_n_ServerInitialized = 1;
                    }
                    bNewHostIsSet = true;
                    break;
                }
            }

            ///upper finding is fail. Under is rule behind.
            if (false == bNewHostIsSet)
            {
                for (int i = 0; i < g_lis_RoomMemeber.Count; i++)
                {
                    if (g_lis_RoomMemeber[i].bUse)
                    {
                        g_lis_RoomMemeber[i].nHost = 1;
                        if (g_lis_RoomMemeber[i].strUID == g_str_PlayerID)
                        {
                            g_n_Server = 1;
                            g_n_ServerInitialized = 1;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// chat
    /// 
    public static void Send_Chat_Msg(string strChat)
    {
        // Chat goes to every peer, including this one, with the sender name in strC and the text
        // in strD, as code "000" expects.
        Send(0, "000", "", g_str_Name, strChat);
    }

    public static void Send2All_Back2ChatRoom_UnfinishedGame()
    {
        Send(0, "100", "", "", "");
    }

    public static void Send2All_Back2ChatRoom_Complete()
    {
        Send(0, "101", "", "", "");
    }

    //---------------------------
    //  sending: my current status
    public static void Send2All_MyStatus()
    {
        // Sent to others only; receivers turn the stage into a seat status as shown in the "50"
        // handler.
        Send(1, "50", g_n_Stage.ToString(), g_n_Sel_Car.ToString(), "");
    }

    //---------------------------
    //  sending: my selected car
    public static void Send2All_MyCar()
    {
        Send(0, "40", g_n_Sel_Car.ToString(), "", "");
    }

    public static void Send2All_MyStatistics()
    {
        // Six stored values and the game version joined with underscores; for example values
        // 5,2,0,1,3,4 with version 100 give "5_2_0_1_3_4_100". Receivers store the string whole.
        string sData = XML_DB.g_lis_GV_I[62].nValue.ToString();
        sData += "_" + XML_DB.g_lis_GV_I[63].nValue.ToString();
        sData += "_" + XML_DB.g_lis_GV_I[64].nValue.ToString();
        sData += "_" + XML_DB.g_lis_GV_I[65].nValue.ToString();
        sData += "_" + XML_DB.g_lis_GV_I[66].nValue.ToString();
        sData += "_" + XML_DB.g_lis_GV_I[67].nValue.ToString();
        
        sData += "_" + g_n_GameVersion.ToString();

        Send(0, "025", sData, "", "");
    }

    //========================================
    //  
    public static void S2A_CountDown(int nCountDown)
    {
        Send(0, "60", nCountDown.ToString(), "", "");
    }
    public static void S2O_IamHurt(int nDefendNow)
    {
        // Sent to others only, so the local tank does not apply its own armor text through the
        // "90" handler.
        Send(1, "90", nDefendNow.ToString(), "", "");
    }
    public static void S2C_Track_Set()
    {
        // Sent to others only; the host's own track and lap values already hold these numbers.
        Send(1, "030", g_n_Sel_TrackMulti.ToString(), g_n_Laps.ToString(), "");
    }
    public static void Send2AllFight()  //038
    {
        // Cleared locally before the broadcast, since the local "038" handler clears it only when
        // this peer is at stage 2.
        g_n_OtherGameQuit = 0;

        Send(0, "038", "", "", "");
    }
    /// 0 wait, 1 Ready, 2 in gaming
    /// 
    public static void Send2All_notReady()  //036
    {
        Send(0, "036", "", "", "");
    }

    /// <summary>
    /// Sets this peer's stage to ready, then broadcasts its car. strD is the car index, five part
    /// levels of that car and six more stored values, each followed by an underscore, so the string
    /// ends in "_".
    /// </summary>
    public static void Send2All_Car_Set() //035
    {
        g_n_Stage = 2;

        string str = g_n_Sel_Car + "_";
        str += XML_DB.lis_CarData[g_n_Sel_Car].nL_Barrel + "_" + XML_DB.lis_CarData[g_n_Sel_Car].nL_Turret + "_" + XML_DB.lis_CarData[g_n_Sel_Car].nL_Armor + "_";
        str += XML_DB.lis_CarData[g_n_Sel_Car].nL_Engine + "_" + XML_DB.lis_CarData[g_n_Sel_Car].nL_Tracks + "_";
        str += XML_DB.g_lis_GV_I[70].nValue + "_" + XML_DB.g_lis_GV_I[71].nValue + "_" + XML_DB.g_lis_GV_I[72].nValue + "_" + XML_DB.g_lis_GV_I[73].nValue + "_"
            + XML_DB.g_lis_GV_I[74].nValue + "_" + XML_DB.g_lis_GV_I[75].nValue + "_";

        // The player ID goes in strB because the "035" handler matches the seat by strB, not by
        // the sender.
        Send(0, "035", g_str_PlayerID, g_n_Sel_Car.ToString(), str);
    }

}
