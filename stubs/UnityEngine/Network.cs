// Stand-in for Unity 4's legacy networking (UnityEngine): Network, NetworkView with [RPC] calls, NetworkPlayer and
// the connection messages (OnServerInitialized, OnConnectedToServer, OnFailedToConnect, OnPlayerConnected,
// OnPlayerDisconnected, OnDisconnectedFromServer) sent to every script. Copies of the game on this machine meet over
// TCP on loopback: the server listens on its port, clients connect to it. An RPC travels as Unity's does (a client's
// through the server) and calls the method of that name on the scripts of the NetworkView's object, matched by the
// object's name on the other side; the sender runs its own share (RPCMode.All, or Server on the server) at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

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
		public override string ToString() => ipAddress + ":" + port;
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) => Network.Rpc(gameObject.name, name, mode, args);
	}

	public static class Network
	{
		/// <summary>Setting (not Unity's): the interface the network and the game's LAN discovery use, this machine.</summary>
		public static IPAddress LanInterface = IPAddress.Loopback;

		public static NetworkPlayer player { get; private set; }
		public static NetworkPeerType peerType { get; private set; }

		/// <summary>A link to the other side: the server (on a client), or one client (on the server).</summary>
		sealed class Link
		{
			public TcpClient tcp;
			public BinaryWriter writer;
			public NetworkPlayer player;
			public bool joined;
		}

		static readonly string guid = Guid.NewGuid().ToString("N").Substring(0, 16);
		static TcpListener listener;
		static readonly List<Link> links = new List<Link>();
		static int generation;

		static Network() => Engine.Resetting += Shutdown;

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToServer;
			try
			{
				listener = new TcpListener(LanInterface, listenPort);
				listener.Start(connections);
			}
			catch (SocketException) { listener = null; return NetworkConnectionError.CreateSocketOrThreadFailure; }
			peerType = NetworkPeerType.Server;
			player = new NetworkPlayer { ipAddress = LanInterface.ToString(), port = listenPort, guid = guid };
			int gen = generation;
			var l = listener;
			new Thread(() => Accept(l, gen)) { IsBackground = true }.Start();
			Post(gen, () => Message("OnServerInitialized"));
			return NetworkConnectionError.NoError;
		}

		static void Accept(TcpListener l, int gen)
		{
			try
			{
				while (true)
				{
					var link = new Link { tcp = l.AcceptTcpClient() };
					link.writer = new BinaryWriter(link.tcp.GetStream());
					new Thread(() => Read(link, gen)) { IsBackground = true }.Start();
				}
			}
			catch (Exception) { }
		}

		/// <summary>Unity connects in the background: peerType is Connecting until OnConnectedToServer or OnFailedToConnect.</summary>
		public static NetworkConnectionError Connect(string ip, int port)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToServer;
			peerType = NetworkPeerType.Connecting;
			int gen = generation;
			var link = new Link { tcp = new TcpClient() };
			new Thread(() =>
			{
				try { link.tcp.Connect(ip, port); }
				catch (Exception)
				{
					Post(gen, () => { peerType = NetworkPeerType.Disconnected; Message("OnFailedToConnect", NetworkConnectionError.ConnectionFailed); });
					return;
				}
				link.writer = new BinaryWriter(link.tcp.GetStream());
				Post(gen, () =>
				{
					if (peerType != NetworkPeerType.Connecting) { link.tcp.Close(); return; }
					var local = (IPEndPoint)link.tcp.Client.LocalEndPoint;
					player = new NetworkPlayer { ipAddress = local.Address.ToString(), port = local.Port, guid = guid };
					links.Add(link);
					Write(link, w => { w.Write('H'); w.Write(player.ipAddress); w.Write(player.port); w.Write(player.guid); });
				});
				Read(link, gen);
			}) { IsBackground = true }.Start();
			return NetworkConnectionError.NoError;
		}

		/// <summary>Closes the connections; the other side hears of it, and so does this side's scripts.</summary>
		public static void Disconnect()
		{
			if (peerType == NetworkPeerType.Disconnected) return;
			bool was = peerType != NetworkPeerType.Connecting;
			Close();
			if (was) Message("OnDisconnectedFromServer");
		}

		static void Close()
		{
			listener?.Stop();
			listener = null;
			foreach (var link in links) try { link.tcp.Client.Shutdown(SocketShutdown.Send); } catch (Exception) { }
			links.Clear();
			peerType = NetworkPeerType.Disconnected;
			generation++;
		}

		static void Shutdown()
		{
			foreach (var link in links) link.tcp.Close();
			Close();
		}

		// ---- RPCs ----

		internal static void Rpc(string view, string method, RPCMode mode, object[] args)
		{
			bool toServer = mode == RPCMode.Server, toAll = mode == RPCMode.All || mode == RPCMode.AllBuffered;
			if (toAll || toServer && peerType != NetworkPeerType.Client) Invoke(view, method, args);
			if (peerType == NetworkPeerType.Client) Send(links.FirstOrDefault(), view, method, mode, args);
			else if (peerType == NetworkPeerType.Server && !toServer)
				foreach (var link in links.Where(l => l.joined).ToList()) Send(link, view, method, mode, args);
		}

		/// <summary>What arrives: a client's RPC runs on the server when meant for it, and goes on to the other clients.</summary>
		static void Received(Link from, string view, string method, RPCMode mode, object[] args)
		{
			if (peerType == NetworkPeerType.Server)
			{
				if (mode != RPCMode.Server)
					foreach (var link in links.Where(l => l.joined && l != from).ToList()) Send(link, view, method, mode, args);
			}
			Invoke(view, method, args);
		}

		static void Invoke(string view, string method, object[] args)
		{
			var target = Object.FindObjectsOfType(typeof(NetworkView)).Cast<NetworkView>().FirstOrDefault(v => v.gameObject.name == view);
			if (target == null) { Debug.LogError("RPC " + method + ": no NetworkView on '" + view + "'"); return; }
			foreach (var mb in target.GetComponents<MonoBehaviour>()) Engine.Call(mb, method, args);
		}

		static void Send(Link link, string view, string method, RPCMode mode, object[] args)
		{
			if (link == null) return;
			Write(link, w =>
			{
				w.Write('R'); w.Write(view); w.Write(method); w.Write((int)mode); w.Write(args.Length);
				foreach (var a in args) WriteValue(w, a);
			});
		}

		// ---- the wire ----

		static void Write(Link link, Action<BinaryWriter> body)
		{
			try
			{
				var ms = new MemoryStream();
				body(new BinaryWriter(ms));
				link.writer.Write((int)ms.Length);
				link.writer.Write(ms.GetBuffer(), 0, (int)ms.Length);
				link.writer.Flush();
			}
			catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException) { }
		}

		/// <summary>A link's reading thread: each message is handed to the main thread.</summary>
		static void Read(Link link, int gen)
		{
			try
			{
				var r = new BinaryReader(link.tcp.GetStream());
				while (true)
				{
					var m = new BinaryReader(new MemoryStream(r.ReadBytes(r.ReadInt32())));
					switch (m.ReadChar())
					{
						case 'H':
							var p = new NetworkPlayer { ipAddress = m.ReadString(), port = m.ReadInt32(), guid = m.ReadString() };
							Post(gen, () =>
							{
								link.player = p;
								link.joined = true;
								links.Add(link);
								Write(link, w => w.Write('W'));
								Message("OnPlayerConnected", p);
							});
							break;
						case 'W':
							Post(gen, () => { peerType = NetworkPeerType.Client; Message("OnConnectedToServer"); });
							break;
						case 'R':
							string view = m.ReadString(), method = m.ReadString();
							var mode = (RPCMode)m.ReadInt32();
							var args = new object[m.ReadInt32()];
							for (int i = 0; i < args.Length; i++) args[i] = ReadValue(m);
							Post(gen, () => Received(link, view, method, mode, args));
							break;
					}
				}
			}
			catch (Exception) { }
			link.tcp.Close();
			Post(gen, () =>
			{
				if (!links.Remove(link)) return;
				if (peerType == NetworkPeerType.Server) Message("OnPlayerDisconnected", link.player);
				else { Close(); Message("OnDisconnectedFromServer"); }
			});
		}

		static void WriteValue(BinaryWriter w, object v)
		{
			switch (v)
			{
				case int i: w.Write('i'); w.Write(i); break;
				case float f: w.Write('f'); w.Write(f); break;
				case bool b: w.Write('b'); w.Write(b); break;
				case string s: w.Write('s'); w.Write(s); break;
				case Vector3 x: w.Write('v'); w.Write(x.x); w.Write(x.y); w.Write(x.z); break;
				case Quaternion q: w.Write('q'); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); break;
				default: throw new ArgumentException("an RPC cannot carry " + v?.GetType().Name);
			}
		}

		static object ReadValue(BinaryReader r)
		{
			switch (r.ReadChar())
			{
				case 'i': return r.ReadInt32();
				case 'f': return r.ReadSingle();
				case 'b': return r.ReadBoolean();
				case 's': return r.ReadString();
				case 'v': return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				default: return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			}
		}

		// ---- the main thread ----

		/// <summary>Runs work on the main thread unless the session it belongs to has ended since.</summary>
		static void Post(int gen, Action work) => Engine.Post(() => { if (gen == generation) work(); });

		/// <summary>A message to every active script, as Unity sends its network messages.</summary>
		internal static void Message(string name, params object[] args)
		{
			foreach (MonoBehaviour mb in Object.FindObjectsOfType(typeof(MonoBehaviour))) Engine.Call(mb, name, args);
		}
	}
}
