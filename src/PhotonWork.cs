/*
 * Sends gameplay and lobby messages to the other clients as Photon RPCs and applies the messages
 * received to NetCoreWork's room members. The static Send methods all call through one cached
 * PhotonView, so Start must have run on an instance that carries a PhotonView before any send.
 * Car, shot and item messages carry the sender's seat index (NetCoreWork.g_n_ChatRoomSeqID), and
 * the receivers use it to find the matching slot in g_lis_RoomMemeber, ignoring out-of-range seats
 * or slots without a car. NetMsg2 dispatches string-coded lobby commands that fill seats, exchange
 * car choices and statuses, and start the race, whose scene load is deferred by Update.
 */
using UnityEngine;

public class PhotonWork : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance; the last instance to run Start sets it.
    /// </summary>
    private static PhotonView myPhotonView;
	public static string 			g_str_Msg0 = string.Empty;		// Message
	public static string 			g_str_Msg1 = string.Empty;		// Statistice

	
	/// <summary>
	/// Set by the "038" command; Update then waits just over one second before loading the race
	/// scene.
	/// </summary>
	bool							g_b_ReqLoadLevel			= false;
	float							g_f_Time2LoadLevel			= 0f;	
	
	
	void Start()
	{
		myPhotonView = GetComponent<PhotonView>();		
	}

	void Update() 
	{
		if(g_b_ReqLoadLevel)
		{
			g_f_Time2LoadLevel += Time.deltaTime;
			if(g_f_Time2LoadLevel > 1.0f )
			{
				g_f_Time2LoadLevel	= 0f;			
				g_b_ReqLoadLevel	= false;
				
				// The scene comes from the track index received through the "030" command.
				string strA = XML_DB.g_lis_Scene[ NetCoreWork.g_n_Sel_TrackMulti ].strLoadScene;
				Application.LoadLevel( strA );				
			}
		}
	}

    public static void Send2O_CarInfo(int nSID, Vector3 v3Velocity, Vector3 v3P, Quaternion qRot, Vector3 v3Steer, Vector3 v3Canon, Vector3 v3EulerTurret, Vector3 v3EulerCanon)
    {
       // Argument order must match the NetMsg_Car parameter list: sequence number, velocity,
       // sender UID, seat, then pose and aiming data.
       myPhotonView.RPC("NetMsg_Car", PhotonTargets.Others, 
			nSID, v3Velocity, NetCoreWork.g_str_PlayerID, NetCoreWork.g_n_ChatRoomSeqID, 
			
			v3P, qRot, v3Steer, v3Canon, v3EulerTurret, v3EulerCanon);
    }

    public static void Send2O_CarShoot(int nType, Vector3 v3HitPos, Quaternion quaHitRot, string strBulletName, Vector3 v3FirePos, Quaternion quaFireRot )
    {
       // Argument order must match NetMsg_Shoot; the seat index lets receivers find the shooter's
       // car.
       myPhotonView.RPC("NetMsg_Shoot", PhotonTargets.Others, 
			NetCoreWork.g_str_PlayerID, NetCoreWork.g_n_ChatRoomSeqID, nType, 
			v3HitPos, quaHitRot, strBulletName, v3FirePos, quaFireRot);
    }


    public static void Send2O_ItemsTNK(int nType, Vector3 v3HitPos)
    {
       myPhotonView.RPC("NetMsg_ItemsTNK", PhotonTargets.Others, 
			NetCoreWork.g_str_PlayerID, NetCoreWork.g_n_ChatRoomSeqID, nType, 
			v3HitPos);
    }

    public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot )
    {
    }    
		
    /// <summary>
    /// Mode 0 also delivers the message to this client; any other mode reaches only the other
    /// clients. The sender's UID is always passed first as strPlayer.
    /// </summary>
    public static void Send(int nMode, string sA, string sB, string sC, string sD )
    {
		if(nMode == 0)
			myPhotonView.RPC("NetMsg2", PhotonTargets.All,      NetCoreWork.g_str_PlayerID, sA, sB, sC, sD);
		else
			myPhotonView.RPC("NetMsg2", PhotonTargets.Others,   NetCoreWork.g_str_PlayerID, sA, sB, sC, sD);
			
    }
    
    	
    	
    [PunRPC] public void NetMsg_Traps( int _Type, Vector3 v3pos, Quaternion qRot)
	{
	}

    [PunRPC]   public void NetMsg_Shoot(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos, Quaternion quaRot, string strBName, Vector3 v3FirePos, Quaternion quaFirerot)
	{
	    // Each nested check must pass: seat inside the list, a live game object and a car script;
	    // otherwise the shot is ignored.
	    if(nRoomPos >= 0 && nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2 )
		{
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.Fire_Net( nType, v3Pos,  quaRot , strBName, v3FirePos, quaFirerot );
		}
	}


    [PunRPC]   public void NetMsg_ItemsTNK(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos)
	{
	    if(nRoomPos >= 0 && nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2 )
		{
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.TriggerItemsTNK_Net( nType, v3Pos );
		}
	}

	/// <summary>
	/// Applies a remote car's state with smoothing driven by the car's g_f_LerpRate, where a value
	/// of 1 or more means no smoothing is in progress.
	/// </summary>
	[PunRPC]   public void NetMsg_Car(int nSID, Vector3 v3Velocity, string strPlayer, int nRoomPos, Vector3 v3Pos, Quaternion quaRot , Vector3 v3Steer, Vector3 v3Canon, Vector3 v3EulerTurret, Vector3 v3EulerCanon)
	{
	    if(nRoomPos >= 0 && nRoomPos < NetCoreWork.g_lis_RoomMemeber.Count )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj )
		if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2 )
		if(nSID > NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_nSID)		
		{
		    // Only a sequence number greater than the stored one gets here, so late or repeated
		    // updates are dropped; with 10 stored, an update numbered 9 or 10 is ignored.
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_nSID = nSID;
		    
		    // Distance between the local copy of the car and the reported position, used to decide
		    // whether to start smoothing.
		    float fDist = Vector3.Magnitude(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj.transform.position - v3Pos);
		    
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_v3_Steer_Dir 			        		= v3Steer;
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_v3_Canon_Dir 			        		= v3Canon;
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_obj_Turret.transform.localEulerAngles 		= v3EulerTurret;
		    NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_obj_Cannon.transform.localEulerAngles  		= v3EulerCanon;

		    // A stopped remote car with no smoothing running restarts smoothing at rate 0.
		    if(Mathf.Abs(v3Velocity.magnitude) <= 0.0f               && NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate >= 1.0f )
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate = 0f;
		    
		    // A copy more than 1 unit off while idle takes the reported velocity and starts
		    // smoothing at 0.05.
		    if(fDist > 1.0f                                           && NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate >= 1.0f )
			{
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.rigidbody.velocity					=  v3Velocity;
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate 					= 0.05f;
			}
			else
			if(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate >= 1.0f )
			{
				// Idle and close enough: only the velocity is copied.
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.rigidbody.velocity					=  v3Velocity;
			}
		    else
		    {
				// While smoothing, each message moves position, rotation and velocity by the
				// current rate toward the reported values, and the rate grows by 0.05, so starting
				// from 0.05 smoothing ends after roughly twenty messages.
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj.transform.position            = Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj.transform.position, v3Pos, NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate);
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj.transform.rotation            = Quaternion.Lerp(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_obj.transform.rotation, quaRot, NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate);
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.rigidbody.velocity	    =  Vector3.Lerp(NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.rigidbody.velocity  , v3Velocity, NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate);
				NetCoreWork.g_lis_RoomMemeber[ nRoomPos ].g_scp_RCar2.g_f_LerpRate += 0.05f;
		    }
		    
		    

		}
	}




	

	/// <summary>
	/// Lobby commands are dispatched on the exact string in strA, so "40" and "040" differ and
	/// unknown codes do nothing; strPlayer is the sender's UID and the other strings depend on the
	/// command. Numeric fields are read with int.Parse, which throws on text that is not a number.
	/// </summary>
	[PunRPC] public void NetMsg2(string strPlayer, string strA, string strB, string strC, string strD)
	{
		int		i, j;
		switch(strA)
		{
		    case "000": 
		    { 
				// Chat history: entries 0 to 18 shift to 1 to 19, the oldest is dropped and the
				// new line goes to index 0, so g_lis_ChatMsg needs at least 20 entries.
				for(i = 19; i > 0; i--)
				{
					NetCoreWork.g_lis_ChatMsg[ i ].strName              = NetCoreWork.g_lis_ChatMsg[ i-1 ].strName;
					NetCoreWork.g_lis_ChatMsg[ i ].strMsg              	= NetCoreWork.g_lis_ChatMsg[ i-1 ].strMsg;
				}
				
				NetCoreWork.g_lis_ChatMsg[ 0 ].strName = strC;
				NetCoreWork.g_lis_ChatMsg[ 0 ].strMsg = strD;
				NetCoreWork.g_b_ReqUpdate = true;
			};break;
		    
		    case "010": 
		    { 
				// "010" adds the member whose UID is in strB; "012" below removes one.
				NetCoreWork.Member_Add( strB ); 
				NetCoreWork.g_b_ReqUpdate = true;
			}		break;

		    case "012": 
		    { 
				NetCoreWork.Member_Remove( strB ); 
				NetCoreWork.g_b_ReqUpdate = true;
		    }		break;
		    
		    
		    case "011":
		    {
				// Takes the seat from strD only when the command names this player and no seat is
				// set yet; the replies below are sent in either case.
				if(strB == NetCoreWork.g_str_PlayerID && NetCoreWork.g_n_ChatRoomSeqID == -1)
				{
					// A seat outside the member list is still stored, but no slot is filled.
					NetCoreWork.g_n_ChatRoomSeqID = int.Parse(strD);
					if(NetCoreWork.g_n_ChatRoomSeqID >= 0 && NetCoreWork.g_n_ChatRoomSeqID < NetCoreWork.g_lis_RoomMemeber.Count )
					{
						g_str_Msg1 += ("g_n_ChatRoomSeqID " + NetCoreWork.g_n_ChatRoomSeqID + NetCoreWork.g_str_Name );
						NetCoreWork.g_lis_RoomMemeber[ NetCoreWork.g_n_ChatRoomSeqID ].strUID			= NetCoreWork.g_str_PlayerID;
						NetCoreWork.g_lis_RoomMemeber[ NetCoreWork.g_n_ChatRoomSeqID ].strName			= NetCoreWork.g_str_Name;
						NetCoreWork.g_lis_RoomMemeber[ NetCoreWork.g_n_ChatRoomSeqID ].bUse				= true;					
					}
				}
				
				// Replies to all with code "021", packing seat and server flag into one field, for
				// example "2_0"; the server also sends track settings and its car.
				Send(0,  "021", NetCoreWork.g_str_PlayerID, NetCoreWork.g_str_Name,  NetCoreWork.g_n_ChatRoomSeqID.ToString() + "_" + NetCoreWork.g_n_Server.ToString() );
				NetCoreWork.Send2All_MyStatistics();
				NetCoreWork.Send2All_MyStatus();
				if(NetCoreWork.g_n_Server == 1)
				{
					NetCoreWork.S2C_Track_Set();
				    NetCoreWork.Send2All_MyCar();
				}
				
				NetCoreWork.g_b_ReqUpdate = true;
		    };break;
		    
		    
		    
		    
		    case "020":
		    {
				// strD carries the seat index for the member named by strB and strC.
				j = int.Parse(strD);
				if(j >= 0 && j < NetCoreWork.g_lis_RoomMemeber.Count )
				{
					g_str_Msg1 += (strB + strC );
					NetCoreWork.g_lis_RoomMemeber[ j ].strUID					= strB;
					NetCoreWork.g_lis_RoomMemeber[ j ].strName					= strC;
					NetCoreWork.g_lis_RoomMemeber[ j ].bUse						= true;			
					        
					// Outside multiplayer mode, whoever holds seat 0 is marked as host.
					if(j == 0 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay )            
					    NetCoreWork.g_lis_RoomMemeber[ j ].nHost				= 1;

					
				}
				if(NetCoreWork.g_n_Stage == 2 )
					NetCoreWork.Send2All_Car_Set();
				else
					NetCoreWork.Send2All_MyCar();				
				
				NetCoreWork.g_b_ReqUpdate = true;
		    };break;
		    
		    
		    case "021":
		    {
				// strD holds "seat_host", for example "3_1" gives seat 3 with nHost 1, so it must
				// contain an underscore.
				string[] 			sVec			= strD.Split('_');
				j = int.Parse(sVec[0]);
				if(j >= 0 && j < NetCoreWork.g_lis_RoomMemeber.Count )
				{
					g_str_Msg1 += (strB + strC );
					NetCoreWork.g_lis_RoomMemeber[ j ].strUID					= strB;
					NetCoreWork.g_lis_RoomMemeber[ j ].strName					= strC;
					NetCoreWork.g_lis_RoomMemeber[ j ].bUse						= true;			
					// Seat 0 outside multiplayer mode is forced to host below, whatever the
					// message said.
					NetCoreWork.g_lis_RoomMemeber[ j ].nHost					= int.Parse(sVec[1]);		

					if(j == 0 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay )            
					    NetCoreWork.g_lis_RoomMemeber[ j ].nHost				= 1;

					
				}
				
				if(NetCoreWork.g_n_Stage == 2 )
					NetCoreWork.Send2All_Car_Set();
				else
					NetCoreWork.Send2All_MyCar();				
				
				NetCoreWork.g_b_ReqUpdate = true;
		    };break;



		    
		    
		    case "025":
		    {
				// Stores the statistics text on every used slot whose UID is the sender's.
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].strStatistics = strB;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };break;
		    

		    
		    
		    
		    case "030" : 
		    {
				// "030" sets the track index used for the later scene load and the lap count.
				NetCoreWork.g_n_Sel_TrackMulti = int.Parse(strB  );
				NetCoreWork.g_n_Laps = int.Parse(strC  );
				
				NetCoreWork.g_b_ReqUpdate = true;

		    }            break;
		    
		    case "035":
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					// Only the first used slot with that UID and status 0 takes the car choice and
					// equipment, moving to status 1.
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strB && NetCoreWork.g_lis_RoomMemeber[ i ].nStatus == 0 )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].nSelCar				= int.Parse(strC);
						NetCoreWork.g_lis_RoomMemeber[ i ].strEquip				= strD;
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus 				= 1;
						break;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };	    break;
		    
		    
		    
		    case "036":
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer  )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus 				= 0;
						g_str_Msg1 += "*** find ***";
						break;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };	    break;
		    
		    
		    case "038":
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					// Clears rank, score and withdrawal on every slot, used or not, before the
					// race starts.
					NetCoreWork.g_lis_RoomMemeber[ i ].nRank				= -1;
					NetCoreWork.g_lis_RoomMemeber[ i ].nScore				= 0;
					NetCoreWork.g_lis_RoomMemeber[ i ].bWithdraw			= false;
				}
				
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					// Members with status 1 move to 2, the loading state.
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].nStatus == 1 )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus = 2;//STATUS_LOADING
					}
				}

				// Only a client in stage 2 moves to stage 3 and schedules the scene load; others
				// just update statuses.
				if(NetCoreWork.g_n_Stage == 2)
				{
					NetCoreWork.g_n_OtherGameQuit		= 0;
					NetCoreWork.g_n_Stage				= 3;// running
			
				// Increments and saves the value at index 65 of XML_DB.g_lis_GV_I.
				XML_DB.g_lis_GV_I[65].nValue++;
				XML_DB.GV_Save();
			
					cdo_adv_work.Act_Hide_Banner();					
					g_b_ReqLoadLevel = true;
				}
				
		    };	    break;
		    
		    
		    
		    case "40":
		    {
				// Sets the car choice on the sender's first used slot.
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].nSelCar = int.Parse( strB );	
						break;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };	    break;
		    
		    
		    
		    case "50":
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						// Stores the received value minus one as status, so "2" gives status 1;
						// every matching slot is updated since there is no break.
						j = int.Parse(strB);
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus = j - 1;
				
						NetCoreWork.g_lis_RoomMemeber[ i ].nSelCar = int.Parse(strC);	
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
				
		    };      break;
		    
		    case "60":
		    {
				// Updates only the countdown, without requesting an update.
				NetCoreWork.g_n_CountDown = int.Parse(strB);
		    }           break;
		    


		    
		    case "100": // Withdraw
		    {
		        // Before stage 10 a withdrawal sets g_n_OtherGameQuit to 2; the sender's slots are
		        // then marked withdrawn, reset to status 0 and their car flagged.
		        if(NetCoreWork.g_n_Stage < 10 )
		        NetCoreWork.g_n_OtherGameQuit = 2;
		        
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].bWithdraw		= true;
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus			= 0;
						
						if(NetCoreWork.g_lis_RoomMemeber[ i ].g_scp_RCar2 )
							NetCoreWork.g_lis_RoomMemeber[ i ].g_scp_RCar2.g_b_Withdraw		= true;
						
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };	    break;
		    
		    
		    case "101": // Rage Quit
		    {
		        if(NetCoreWork.g_n_Stage < 10 )
		        NetCoreWork.g_n_OtherGameQuit = 2;

				// Like "100" but only resets status, without marking withdrawal.
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						NetCoreWork.g_lis_RoomMemeber[ i ].nStatus			= 0;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    };	    break;
		    
		    
		    case "110" : 
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer )
					{
						// Records rank and score for the sender without requesting an update.
						NetCoreWork.g_lis_RoomMemeber[ i ].nRank				= int.Parse(strB );
						NetCoreWork.g_lis_RoomMemeber[ i ].nScore				= int.Parse(strC );
					}
				}
		    }			break;
		    
		    case "90":
		    {
				for(i=0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMemeber[ i ].bUse && NetCoreWork.g_lis_RoomMemeber[ i ].strUID == strPlayer && NetCoreWork.g_lis_RoomMemeber[ i ].g_scp_RCar2 )
					{
						// Shows the armor text for 2 seconds and sets the sender car's armor
						// value.
						NetCoreWork.g_lis_RoomMemeber[ i ].g_scp_RCar2.g_f_Time2ShowArmorText		= 2.0f;
	
						NetCoreWork.g_lis_RoomMemeber[ i ].g_scp_RCar2.g_nArmorDefend				= int.Parse(strB );
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
		    }			break;



		    
		    
		}
	}	
}
