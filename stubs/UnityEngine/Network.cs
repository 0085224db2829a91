// Stand-in for Unity 4's legacy networking (UnityEngine): Network, NetworkView with [RPC] calls, NetworkPlayer.
// Not connected to anything yet: no peer exists, so an RPC reaches no one.
using System;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkConnectionError { NoError, CreateSocketOrThreadFailure, AlreadyConnectedToServer, ConnectionFailed }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }

	public struct NetworkPlayer
	{
		public string ipAddress;
		public int port;
		public string guid;
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { }
	}

	public static class Network
	{
		public static NetworkPlayer player => new NetworkPlayer { ipAddress = "127.0.0.1", port = 0, guid = "" };
		public static NetworkPeerType peerType { get; private set; }
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) =>
			NetworkConnectionError.CreateSocketOrThreadFailure;
		public static NetworkConnectionError Connect(string ip, int port) => NetworkConnectionError.ConnectionFailed;
		public static void Disconnect() => peerType = NetworkPeerType.Disconnected;
	}
}
