// Stand-in for LostPolygon's Android Bluetooth Multiplayer plugin and its example helper. This machine has no
// Bluetooth adapter: it is off and cannot be enabled, so no server starts and no device is picked.
using System;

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
		public static event Action ListeningStarted, ListeningStopped, AdapterEnabled, AdapterEnableFailed, AdapterDisabled,
			DiscoverabilityEnableFailed;
		public static event Action<int> DiscoverabilityEnabled;
		public static event Action<BluetoothDevice> ConnectedToServer, ConnectionToServerFailed, DisconnectedFromServer,
			ClientConnected, ClientDisconnected, DevicePicked;

		static readonly BluetoothDevice current = new BluetoothDevice { Name = "StandIn Phone", Address = "00:00:00:00:00:00" };

		public static bool Initialize(string uuid) => true;
		public static void SetVerboseLog(bool verbose) { }
		public static BluetoothDevice GetCurrentDevice() => current;
		public static BluetoothMultiplayerMode GetCurrentMode() => BluetoothMultiplayerMode.None;
		public static bool GetIsBluetoothEnabled() => false;
		public static bool RequestEnableBluetooth()
		{
			AdapterEnableFailed?.Invoke();
			return false;
		}
		public static bool RequestEnableDiscoverability(int seconds)
		{
			DiscoverabilityEnableFailed?.Invoke();
			return false;
		}
		public static bool DisableBluetooth() => true;
		public static bool StartServer(ushort port) => false;
		public static bool Connect(string address, ushort port) => false;
		public static bool ShowDeviceList(bool showAllDeviceTypes) => false;
		public static bool StopDiscovery() => true;
		public static bool Stop() => true;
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
