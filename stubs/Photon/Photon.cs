// Stand-in for Photon PUN classic (the Photon namespace and the global PhotonNetwork types). No Photon cloud is
// reached yet: the client stays offline, so it never connects and an RPC reaches no one.
using System;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView => GetComponent<PhotonView>();
	}
}

public enum PhotonTargets { All, Others, MasterClient }
public enum DisconnectCause { ExceptionOnConnect, DisconnectByServer, InternalReceiveException }

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public class PhotonPlayer
{
	public int ID;
	public string name = "";
}

public class RoomInfo
{
	public string name = "";
	public int playerCount;
	public byte maxPlayers;
	public override string ToString() => name;
}

public class Room : RoomInfo { }
public class TypedLobby
{
	public override string ToString() => "default lobby";
}

public class PhotonStream { }
public class PhotonMessageInfo { }

public class PhotonView : UnityEngine.Behaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { }
}

public static class PhotonNetwork
{
	public static bool connected => false;
	public static bool isMasterClient => false;
	public static PhotonPlayer player { get; } = new PhotonPlayer { ID = -1 };
	public static PhotonPlayer[] playerList => new PhotonPlayer[0];
	public static Room room => null;
	public static TypedLobby lobby => null;
	public static string ServerAddress => "";
	public static bool ConnectUsingSettings(string gameVersion) => false;
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers) => false;
	public static bool JoinRoom(string roomName) => false;
	public static RoomInfo[] GetRoomList() => new RoomInfo[0];
}
