// Stand-in for Photon PUN classic (the Photon namespace and the global PhotonNetwork types) with a plain Photon game
// server that runs inside this program: clients connect with their game version, list the visible rooms of that
// version, create and join rooms, leave them, and send RPCs that reach the room's players. PhotonNetwork is the
// game's own client: its callbacks (OnJoinedRoom, OnPhotonPlayerConnected, ...) go to every script and its RPCs to
// the scripts of the PhotonView's object, on the main thread. Another PhotonClient in the same program is another
// player of the server, whose callbacks and RPCs are kept in its Received list.
using System;
using System.Collections.Generic;
using System.Linq;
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
	public int ID = -1;
	public string name = "";
	public override string ToString() => "#" + ID + " " + name;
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
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) =>
		PhotonNetwork.local.RPC(gameObject.name, methodName, target, parameters);
}

/// <summary>A client of the server: the game's own, or another player in this program.</summary>
public class PhotonClient
{
	/// <summary>A room on the server.</summary>
	internal sealed class Hall
	{
		public string name, version;
		public bool visible, open;
		public int maxPlayers, nextActor = 1;
		public readonly List<PhotonClient> players = new List<PhotonClient>();
		public Room Info() => new Room { name = name, playerCount = players.Count, maxPlayers = (byte)maxPlayers };
	}

	/// <summary>The server's rooms.</summary>
	internal static readonly List<Hall> halls = new List<Hall>();

	static PhotonClient() => Engine.Resetting += () => { halls.Clear(); PhotonNetwork.local = new GameClient(); };

	public readonly PhotonPlayer player = new PhotonPlayer();
	public bool connected { get; private set; }
	internal string version;
	internal Hall hall;

	/// <summary>What reached another player: callbacks and RPCs, with their arguments.</summary>
	public readonly List<(string name, object[] args)> Received = new List<(string, object[])>();

	public PhotonClient(string name = "") => player.name = name;

	/// <summary>A callback of PUN to this client.</summary>
	protected virtual void Callback(string name, params object[] args) => Received.Add((name, args));
	/// <summary>An RPC reaching this client; the sender's own share runs at once.</summary>
	protected virtual void Deliver(string view, string method, object[] args, bool own) => Received.Add((method, args));

	public bool ConnectUsingSettings(string gameVersion)
	{
		if (connected) return false;
		connected = true;
		version = gameVersion;
		Callback("OnConnectedToPhoton");
		Callback("OnJoinedLobby");
		return true;
	}

	public void Disconnect()
	{
		if (!connected) return;
		LeaveRoom();
		connected = false;
		Callback("OnDisconnectedFromPhoton");
	}

	public RoomInfo[] GetRoomList() => connected && hall == null
		? halls.Where(h => h.visible && h.version == version).Select(h => (RoomInfo)h.Info()).ToArray() : new RoomInfo[0];

	public bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!connected || hall != null) return false;
		if (halls.Any(h => h.name == roomName)) { Callback("OnPhotonCreateRoomFailed"); return true; }
		var created = new Hall { name = roomName, version = version, visible = isVisible, open = isOpen, maxPlayers = maxPlayers };
		halls.Add(created);
		Enter(created);
		Callback("OnCreatedRoom");
		Callback("OnJoinedRoom");
		return true;
	}

	public bool JoinRoom(string roomName)
	{
		if (!connected || hall != null) return false;
		var h = halls.FirstOrDefault(x => x.name == roomName && x.version == version);
		if (h == null || !h.open || h.players.Count >= h.maxPlayers) { Callback("OnPhotonJoinRoomFailed"); return true; }
		var others = h.players.ToList();
		Enter(h);
		Callback("OnJoinedRoom");
		foreach (var p in others) p.Callback("OnPhotonPlayerConnected", player);
		return true;
	}

	void Enter(Hall h)
	{
		hall = h;
		player.ID = h.nextActor++;
		h.players.Add(this);
	}

	public bool LeaveRoom()
	{
		var h = hall;
		if (h == null) return false;
		bool wasMaster = isMasterClient;
		var gone = new PhotonPlayer { ID = player.ID, name = player.name };
		h.players.Remove(this);
		hall = null;
		player.ID = -1;
		if (h.players.Count == 0) halls.Remove(h);
		foreach (var p in h.players.ToList())
		{
			p.Callback("OnPhotonPlayerDisconnected", gone);
			if (wasMaster) p.Callback("OnMasterClientSwitched", h.players[0].player);
		}
		Callback("OnLeftRoom");
		Callback("OnJoinedLobby");
		return true;
	}

	public bool isMasterClient => hall != null && hall.players[0] == this;
	public PhotonPlayer[] playerList => hall == null ? new[] { player } : hall.players.Select(p => p.player).ToArray();
	public Room room => hall?.Info();

	/// <summary>An RPC to the room's players: All runs here at once and goes to the others.</summary>
	public void RPC(string view, string method, PhotonTargets target, params object[] args)
	{
		if (hall == null) { Debug.LogError("PhotonView.RPC " + method + ": not in a room"); return; }
		if (target == PhotonTargets.All || target == PhotonTargets.MasterClient && isMasterClient) Deliver(view, method, args, true);
		foreach (var p in hall.players.ToList())
			if (p != this && (target != PhotonTargets.MasterClient || p.isMasterClient)) p.Deliver(view, method, args, false);
	}
}

/// <summary>The game's own client: PUN's callbacks go to every script, RPCs to the PhotonView's object, on the main thread.</summary>
sealed class GameClient : PhotonClient
{
	protected override void Callback(string name, params object[] args) => Engine.Post(() => Network.Message(name, args));

	protected override void Deliver(string view, string method, object[] args, bool own)
	{
		if (own) Invoke(view, method, args);
		else Engine.Post(() => Invoke(view, method, args));
	}

	static void Invoke(string view, string method, object[] args)
	{
		var target = UnityEngine.Object.FindObjectsOfType(typeof(PhotonView)).Cast<PhotonView>().FirstOrDefault(v => v.gameObject.name == view);
		if (target == null) { Debug.LogError("RPC " + method + ": no PhotonView on '" + view + "'"); return; }
		foreach (var mb in target.GetComponents<UnityEngine.MonoBehaviour>()) Engine.Call(mb, method, args);
	}
}

public static class PhotonNetwork
{
	internal static PhotonClient local = new GameClient();

	public static bool connected => local.connected;
	public static bool isMasterClient => local.isMasterClient;
	public static PhotonPlayer player => local.player;
	public static PhotonPlayer[] playerList => local.playerList;
	public static Room room => local.room;
	public static TypedLobby lobby => connected ? new TypedLobby() : null;
	/// <summary>The game server: in this program.</summary>
	public static string ServerAddress => connected ? "localhost" : "";
	public static bool ConnectUsingSettings(string gameVersion) => local.ConnectUsingSettings(gameVersion);
	public static void Disconnect() => local.Disconnect();
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers) =>
		local.CreateRoom(roomName, isVisible, isOpen, maxPlayers);
	public static bool JoinRoom(string roomName) => local.JoinRoom(roomName);
	public static bool LeaveRoom() => local.LeaveRoom();
	public static RoomInfo[] GetRoomList() => local.GetRoomList();
}
