// Stand-in for LostPolygon's Android Bluetooth Multiplayer plugin and its example helper: a device whose adapter is
// on, whose Bluetooth link to a paired device is a TCP connection on loopback (port LinkPort). StartServer listens
// there; ShowDeviceList finds the device listening and the user picks it; Connect opens the link. The plugin's
// events are raised on the main thread as the real plugin raises them. Unity's connection then goes, as through the
// plugin's tunnel, to 127.0.0.1, where the other copy of the game serves.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer
{
	public enum BluetoothMultiplayerMode { None, Server, Client }

	public class BluetoothDevice
	{
		public string Name = "", Address = "";
		public int DeviceClass;
		public bool IsConnectable;
	}

	public static class AndroidBluetoothMultiplayer
	{
		/// <summary>Setting: the loopback port that stands for the Bluetooth service the game registers.</summary>
		public static int LinkPort = 28001;

		public static event Action ListeningStarted, ListeningStopped, AdapterEnabled, AdapterEnableFailed, AdapterDisabled,
			DiscoverabilityEnableFailed;
		public static event Action<int> DiscoverabilityEnabled;
		public static event Action<BluetoothDevice> ConnectedToServer, ConnectionToServerFailed, DisconnectedFromServer,
			ClientConnected, ClientDisconnected, DevicePicked;

		static bool adapterOn = true;
		static BluetoothMultiplayerMode mode;
		static TcpListener listener;
		/// <summary>The link to the server once picked (a client); the clients' links (a server).</summary>
		static TcpClient link;
		static readonly System.Collections.Generic.List<TcpClient> clients = new System.Collections.Generic.List<TcpClient>();
		static BluetoothDevice linkDevice;
		static int generation;

		static AndroidBluetoothMultiplayer() => Engine.Resetting += () => { Stop(); adapterOn = true; };

		public static bool Initialize(string uuid) => true;
		public static void SetVerboseLog(bool verbose) { }

		/// <summary>This device: named after the game's data folder, so each copy of the game is its own phone.</summary>
		public static BluetoothDevice GetCurrentDevice()
		{
			uint h = 2166136261;
			foreach (char c in Application.persistentDataPath) h = (h ^ c) * 16777619;
			return new BluetoothDevice { Name = "Phone " + (h & 0xffff).ToString("X4"), Address = $"02:00:00:{h >> 16 & 0xff:X2}:{h >> 8 & 0xff:X2}:{h & 0xff:X2}", DeviceClass = 524, IsConnectable = true };
		}
		public static BluetoothMultiplayerMode GetCurrentMode() => mode;
		public static bool GetIsBluetoothEnabled() => adapterOn;
		public static bool RequestEnableBluetooth()
		{
			if (!adapterOn) { adapterOn = true; Raise(() => AdapterEnabled?.Invoke()); }
			return true;
		}
		public static bool RequestEnableDiscoverability(int seconds)
		{
			RequestEnableBluetooth();
			Raise(() => DiscoverabilityEnabled?.Invoke(seconds));
			return true;
		}
		public static bool DisableBluetooth()
		{
			Stop();
			if (adapterOn) { adapterOn = false; Raise(() => AdapterDisabled?.Invoke()); }
			return true;
		}

		public static bool StartServer(ushort port)
		{
			if (!adapterOn || mode != BluetoothMultiplayerMode.None) return false;
			try { listener = new TcpListener(IPAddress.Loopback, LinkPort); listener.Start(); }
			catch (SocketException) { listener = null; return false; }
			mode = BluetoothMultiplayerMode.Server;
			int gen = generation;
			var l = listener;
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						var tcp = l.AcceptTcpClient();
						new Thread(() => Serve(tcp, gen)) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
			Raise(() => ListeningStarted?.Invoke());
			return true;
		}

		/// <summary>The server's side of a link: it names itself; a client that connects names itself back.</summary>
		static void Serve(TcpClient tcp, int gen)
		{
			BluetoothDevice client = null;
			try
			{
				Send(tcp, GetCurrentDevice());
				client = Receive(tcp);
				Raise(() => { clients.Add(tcp); ClientConnected?.Invoke(client); }, gen);
				tcp.GetStream().Read(new byte[1], 0, 1);
			}
			catch (Exception) { }
			tcp.Close();
			if (client != null) Raise(() => ClientDisconnected?.Invoke(client), gen);
		}

		/// <summary>The system's device list: it shows the device serving the game, and the user picks it.</summary>
		public static bool ShowDeviceList(bool showAllDeviceTypes)
		{
			if (!adapterOn) return false;
			int gen = generation;
			new Thread(() =>
			{
				var tcp = new TcpClient();
				try
				{
					tcp.Connect(IPAddress.Loopback, LinkPort);
					var server = Receive(tcp);
					Raise(() => { link?.Close(); link = tcp; linkDevice = server; DevicePicked?.Invoke(server); }, gen);
				}
				catch (Exception) { tcp.Close(); Engine.Post(() => Debug.Log("Bluetooth: no device in range")); }
			}) { IsBackground = true }.Start();
			return true;
		}

		public static bool Connect(string address, ushort port)
		{
			var server = linkDevice;
			if (link == null || server == null || server.Address != address || mode != BluetoothMultiplayerMode.None)
			{
				Raise(() => ConnectionToServerFailed?.Invoke(new BluetoothDevice { Address = address }));
				return false;
			}
			var tcp = link;
			int gen = generation;
			try { Send(tcp, GetCurrentDevice()); }
			catch (Exception) { Raise(() => ConnectionToServerFailed?.Invoke(server)); return false; }
			mode = BluetoothMultiplayerMode.Client;
			Raise(() => ConnectedToServer?.Invoke(server));
			new Thread(() =>
			{
				try { tcp.GetStream().Read(new byte[1], 0, 1); } catch (Exception) { }
				Raise(() => { Stop(); DisconnectedFromServer?.Invoke(server); }, gen);
			}) { IsBackground = true }.Start();
			return true;
		}

		public static bool StopDiscovery() => true;

		/// <summary>Closes the links and stops listening.</summary>
		public static bool Stop()
		{
			bool listening = listener != null;
			listener?.Stop();
			listener = null;
			link?.Close();
			link = null;
			foreach (var c in clients) c.Close();
			clients.Clear();
			linkDevice = null;
			mode = BluetoothMultiplayerMode.None;
			generation++;
			if (listening) Engine.Post(() => ListeningStopped?.Invoke());
			return true;
		}

		static void Send(TcpClient tcp, BluetoothDevice d)
		{
			var w = new BinaryWriter(tcp.GetStream());
			w.Write(d.Name); w.Write(d.Address); w.Write(d.DeviceClass); w.Write(d.IsConnectable);
			w.Flush();
		}

		static BluetoothDevice Receive(TcpClient tcp)
		{
			var r = new BinaryReader(tcp.GetStream());
			return new BluetoothDevice { Name = r.ReadString(), Address = r.ReadString(), DeviceClass = r.ReadInt32(), IsConnectable = r.ReadBoolean() };
		}

		/// <summary>Raises an event on the main thread, unless the session it belongs to has ended since.</summary>
		static void Raise(Action raise, int gen = -1)
		{
			if (gen < 0) gen = generation;
			Engine.Post(() => { if (gen == generation) raise(); });
		}
	}
}

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
	public static class BluetoothExamplesTools
	{
		public static string FormatDevice(BluetoothDevice device) =>
			device == null ? "[null]" : device.Name + " [" + device.Address + "], class: " + device.DeviceClass + ", connectable: " + device.IsConnectable;
	}
}
