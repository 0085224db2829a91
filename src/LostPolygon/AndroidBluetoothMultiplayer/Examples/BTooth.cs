/*
 * Links the Android Bluetooth plugin to Unity's legacy networking and writes connection state into
 * NetCoreWork statics. CreateServer and ConnectServer start the host or client side, and if
 * Bluetooth is off they record _desiredMode so that OnBluetoothAdapterEnabled can finish the
 * request. Plugin events then lead to Network calls: a listening server is followed by
 * Network.InitializeServer, and a Bluetooth link to a server is followed by Network.Connect to the
 * loopback address. Unity callbacks then set the player ID and the server and connection flags.
 * Each handler appends a line to g_str_Msg0 as a running log. The object persists across scene
 * loads and removes its plugin handlers in OnDestroy.
 */
using UnityEngine;
using System;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples {
	public class BTooth : MonoBehaviour {

		private const string kLocalIp = "127.0.0.1";
		/// <summary>
		/// The same port is used for the Bluetooth server and connection and for the Unity server
		/// and connection.
		/// </summary>
		private const int kPort = 28000;

		/// <summary>
		/// Set to 1 in Awake only when the plugin's Initialize returns true.
		/// </summary>
		public static int g_n_InitDone = 0;
		/// <summary>
		/// Starts at 0 and is set to 1 by the first AdapterEnabled event, and OnDestroy turns
		/// Bluetooth off only when it is 1.
		/// </summary>
		public static int g_n_BluetoothCloseBefore = 0;

		/// <summary>
		/// Never trimmed here, so it grows by one newline-ended line per logged event.
		/// </summary>
		public static string g_str_Msg0 = string.Empty;			
		public static string g_str_Msg1 = string.Empty;			

		private static NetworkView _networkView;

		public static UnityEngine.Object g_obj_this = null;

		private bool _initResult;
		/// <summary>
		/// Static so the static CreateServer and ConnectServer can set it, and it is read and reset
		/// to None in OnBluetoothAdapterEnabled.
		/// </summary>
		public static BluetoothMultiplayerMode _desiredMode = BluetoothMultiplayerMode.None;
						
		public BTooth() {
		

		}


		// Use this for initialization
		void Start() {

			_networkView = GetComponent< NetworkView > ();
		}

		// Update is called once per frame
		void Update() {
		}		
								
		void Awake() {
		    DontDestroyOnLoad(this);

			// The handlers below are subscribed whether or not Initialize succeeds.
			_initResult = AndroidBluetoothMultiplayer.Initialize("8e077985-2c6e-42c2-b7ab-f81d5fef2999");
			AndroidBluetoothMultiplayer.SetVerboseLog(true);

			// Subscribe to events
			AndroidBluetoothMultiplayer.ListeningStarted += OnBluetoothListeningStarted;
			AndroidBluetoothMultiplayer.ListeningStopped += OnBluetoothListeningStopped;
			AndroidBluetoothMultiplayer.AdapterEnabled += OnBluetoothAdapterEnabled;
			AndroidBluetoothMultiplayer.AdapterEnableFailed += OnBluetoothAdapterEnableFailed;
			AndroidBluetoothMultiplayer.AdapterDisabled += OnBluetoothAdapterDisabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnabled += OnBluetoothDiscoverabilityEnabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed += OnBluetoothDiscoverabilityEnableFailed;
			AndroidBluetoothMultiplayer.ConnectedToServer += OnBluetoothConnectedToServer;
			AndroidBluetoothMultiplayer.ConnectionToServerFailed += OnBluetoothConnectionToServerFailed;
			AndroidBluetoothMultiplayer.DisconnectedFromServer += OnBluetoothDisconnectedFromServer;
			AndroidBluetoothMultiplayer.ClientConnected += OnBluetoothClientConnected;
			AndroidBluetoothMultiplayer.ClientDisconnected += OnBluetoothClientDisconnected;
			AndroidBluetoothMultiplayer.DevicePicked += OnBluetoothDevicePicked;

			if( _initResult == true )
				g_n_InitDone = 1;

		}

		/// <summary>
		/// Used in GO2_mode 15 to make the formatted current device the player ID, in the same
		/// format OnBluetoothClientDisconnected passes to Client_Quit.
		/// </summary>
		protected  void UpdateThisID()
		{
			BluetoothDevice device = AndroidBluetoothMultiplayer.GetCurrentDevice();

			NetCoreWork.g_str_PlayerID = BluetoothExamplesTools.FormatDevice( device );

			g_str_Msg0 = g_str_Msg0 + NetCoreWork.g_str_PlayerID + "\n";
		} 	

		/// <summary>
		/// Each handler subscribed in Awake is removed here, so the static plugin events no longer
		/// call into this object once it is destroyed.
		/// </summary>
		protected void OnDestroy() {
			// Unsubscribe from events
			AndroidBluetoothMultiplayer.ListeningStarted -= OnBluetoothListeningStarted;
		    AndroidBluetoothMultiplayer.ListeningStopped -= OnBluetoothListeningStopped;
			AndroidBluetoothMultiplayer.AdapterEnabled -= OnBluetoothAdapterEnabled;
			AndroidBluetoothMultiplayer.AdapterEnableFailed -= OnBluetoothAdapterEnableFailed;
			AndroidBluetoothMultiplayer.AdapterDisabled -= OnBluetoothAdapterDisabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnabled -= OnBluetoothDiscoverabilityEnabled;
			AndroidBluetoothMultiplayer.DiscoverabilityEnableFailed -= OnBluetoothDiscoverabilityEnableFailed;
			AndroidBluetoothMultiplayer.ConnectedToServer -= OnBluetoothConnectedToServer;
			AndroidBluetoothMultiplayer.ConnectionToServerFailed -= OnBluetoothConnectionToServerFailed;
			AndroidBluetoothMultiplayer.DisconnectedFromServer -= OnBluetoothDisconnectedFromServer;
			AndroidBluetoothMultiplayer.ClientConnected -= OnBluetoothClientConnected;
			AndroidBluetoothMultiplayer.ClientDisconnected -= OnBluetoothClientDisconnected;
			AndroidBluetoothMultiplayer.DevicePicked -= OnBluetoothDevicePicked;

			if( g_n_BluetoothCloseBefore == 1 ) // 原本沒開啟的 , 藍芽
				AndroidBluetoothMultiplayer.DisableBluetooth();
		}

		// Bluetooth events

		private void OnBluetoothListeningStarted() {
		    Debug.Log("Event - ListeningStarted");
		    g_str_Msg0 += "Event - ListeningStarted\n";
			// Opens a Unity server for up to 6 connections on kPort without NAT, and
			// OnServerInitialized follows once it is up.
			Network.InitializeServer(6, kPort, false);
		}
				
		private void OnBluetoothListeningStopped() {
		    Debug.Log("Event - ListeningStopped");
			g_str_Msg0 += "Event - ListeningStopped\n";
			AndroidBluetoothMultiplayer.Stop();
		}

		private void OnBluetoothDevicePicked(BluetoothDevice device) {
		    Debug.Log("Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device));
			g_str_Msg0 = g_str_Msg0 + "Event - DevicePicked: " + BluetoothExamplesTools.FormatDevice(device)+ "\n";
		
		    // Reached after the device list shown by ConnectServer or OnBluetoothAdapterEnabled,
		    // and on success OnBluetoothConnectedToServer runs.
		    AndroidBluetoothMultiplayer.Connect(device.Address, kPort);
		}

		private void OnBluetoothClientDisconnected(BluetoothDevice device) {
			String str = BluetoothExamplesTools.FormatDevice( device );

			// The player is removed before the event is logged.
			NetCoreWork.Client_Quit( str );

		    Debug.Log("Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device));
			g_str_Msg0 = g_str_Msg0 + "Event - ClientDisconnected: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
		}

		private void OnBluetoothClientConnected(BluetoothDevice device) {
			g_str_Msg0 = g_str_Msg0 + "Event - ClientConnected: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
		}

		private void OnBluetoothDisconnectedFromServer(BluetoothDevice device) {
		    Debug.Log("Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device));
			g_str_Msg0 = g_str_Msg0 + "Event - DisconnectedFromServer: " + BluetoothExamplesTools.FormatDevice(device) + "\n";

			// A lost Bluetooth link to the server also ends the Unity connection.
			Network.Disconnect();
		}
		
		private void OnBluetoothConnectionToServerFailed(BluetoothDevice device) {
		    Debug.Log("Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device));
			g_str_Msg0 = g_str_Msg0 + "Event - ConnectionToServerFailed: " + BluetoothExamplesTools.FormatDevice(device) + "\n";
		}
					
		private void OnBluetoothConnectedToServer(BluetoothDevice device) {
		    Debug.Log("Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device));
			g_str_Msg0 = g_str_Msg0 + "Event - ConnectedToServer: " + BluetoothExamplesTools.FormatDevice(device) + "\n";

			// OnConnectedToServer or OnFailedToConnect reports the result of this call.
			Network.Connect(kLocalIp, kPort);
		}

		private void OnBluetoothAdapterDisabled() {
		    Debug.Log("Event - AdapterDisabled");
		    g_str_Msg0 += "Event - AdapterDisabled\n";
		}

		private void OnBluetoothAdapterEnableFailed() {
		    Debug.Log("Event - AdapterEnableFailed");
			g_str_Msg0 += "Event - AdapterEnableFailed\n";
		}

		private void OnBluetoothAdapterEnabled() {

			if( g_n_BluetoothCloseBefore == 0 ) // 原本沒開啟的 , 藍芽
				g_n_BluetoothCloseBefore  = 1;

		    Debug.Log("Event - AdapterEnabled");
			g_str_Msg0 += "Event - AdapterEnabled\n";
		
		    // Finishes the request made while the adapter was off, and a mode of None does nothing
		    // here.
		    switch (_desiredMode) {
		        case BluetoothMultiplayerMode.Server:
		            // Close any existing connections
		            Network.Disconnect();
		            
		            AndroidBluetoothMultiplayer.StartServer(kPort);
		            break;
		        case BluetoothMultiplayerMode.Client:
		            // Close any existing connections
		            Network.Disconnect();
		            
		            // Show system device list
		            AndroidBluetoothMultiplayer.ShowDeviceList(false);
		            break;
		    }
			// Reset so a later AdapterEnabled event does not start the same request again.
			_desiredMode = BluetoothMultiplayerMode.None;
		}
		
		private void OnBluetoothDiscoverabilityEnableFailed() {
		    Debug.Log("Event - DiscoverabilityEnableFailed");
			g_str_Msg0 += "Event - DiscoverabilityEnableFailed\n";
		} 
		
		private void OnBluetoothDiscoverabilityEnabled(int discoverabilityDuration) {
		    Debug.Log(string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration));
			g_str_Msg0 = g_str_Msg0 + string.Format("Event - DiscoverabilityEnabled: {0} seconds", discoverabilityDuration) + "\n";
		}

		// Networking events

		private void OnPlayerDisconnected(NetworkPlayer player) {
		    Debug.Log("Player disconnected: " + player.GetHashCode());
		    g_str_Msg0 += "Player disconnected: " + player.GetHashCode() + "\n";

			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 )
			{
				String Str_NP = "";		    

				// The address, port and guid are joined with no separator, the same way
				// OnConnectedToServer builds the client's own ID in GO2_mode 20, so Client_Quit
				// gets the key that the client set.
				Str_NP = player.ipAddress + player.port + player.guid; 

				NetCoreWork.Client_Quit( Str_NP );
			}
		}
				
		private void OnFailedToConnect(NetworkConnectionError error) {
		    Debug.Log("Can't connect to the networking server");
			g_str_Msg0 += "Can't connect to the networking server\n";

			// In GO2_mode 15 a failed Unity connection also stops the Bluetooth plugin.
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 )
				AndroidBluetoothMultiplayer.Stop();
		}
				
		private void OnDisconnectedFromServer() {
			// A lost connection during a nonzero stage sets g_n_ServerDown to 1 on a client and 3
			// on the host, and at stage 0 the old value is only logged.
			if( NetCoreWork.g_n_Server == 0 && NetCoreWork.g_n_Stage != 0 )
			{
 				NetCoreWork.g_n_ServerDown = 1;
			}
			
			if( NetCoreWork.g_n_Server == 1 && NetCoreWork.g_n_Stage != 0 )
			{
				NetCoreWork.g_n_ServerDown = 3;
			}

		    Debug.Log("Disconnected from server");
			g_str_Msg0 = g_str_Msg0 + "Disconnected from server " + NetCoreWork.g_n_ServerDown + " \n";

			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 )
				AndroidBluetoothMultiplayer.Stop();
		}
		
		private void OnConnectedToServer() {
			
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 )
			{
				UpdateThisID();
			}
			else if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 )
			{
				String Str_NP = "";

				Str_NP = Network.player.ipAddress + Network.player.port + Network.player.guid; 

				NetCoreWork.g_str_PlayerID = Str_NP;
			}

			// Marks this side as a connected client, after the player ID has been set.
			NetCoreWork.g_n_Server = 0;
			NetCoreWork.g_n_Connect2Server = 1;

		    Debug.Log("Connected to server");
			g_str_Msg0 = g_str_Msg0 + "Connected to server " + NetCoreWork.g_n_Server + " " + NetCoreWork.g_n_Connect2Server + "\n";
		}
		
		private void OnServerInitialized() {

			// Marks this side as the host before the player ID is set and SetThisBeHost runs.
			NetCoreWork.g_n_ServerInitialized = 1;
			NetCoreWork.g_n_Server = 1;
			
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 )
			{					
				UpdateThisID();
			}
			else if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 )
			{
				NetCoreWork.g_str_PlayerID = Network.player.ipAddress + Network.player.port + Network.player.guid;

				g_str_Msg0 = g_str_Msg0 + "PlayerID " + NetCoreWork.g_str_PlayerID + "\n";
			}
			NetCoreWork.SetThisBeHost();

		    Debug.Log("Server initialized");
			g_str_Msg0 = g_str_Msg0 + "Server initialized\n";
		}
						
		public static void CreateServer() {
			BluetoothMultiplayerMode mode = AndroidBluetoothMultiplayer.GetCurrentMode();
		
		    // Nothing happens unless the plugin mode is None.
		    if (mode == BluetoothMultiplayerMode.None) {
		        if (AndroidBluetoothMultiplayer.GetIsBluetoothEnabled()) {
		            // Start creating the server in a desired discoverability duration
		            AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);
		            
		            // Close any existing connections
		            Network.Disconnect();

		            AndroidBluetoothMultiplayer.StartServer(kPort);
		        } else {
					// The server is started later by OnBluetoothAdapterEnabled, once the adapter
					// reports it is enabled.
					_desiredMode = BluetoothMultiplayerMode.Server;
		            // Bluetooth is disabled - let's enable it ourself
					AndroidBluetoothMultiplayer.RequestEnableDiscoverability(120);
		        }
		    }

		}
						
		public static void ConnectServer() {
			// Unlike CreateServer, this does not check the current plugin mode.
			if (AndroidBluetoothMultiplayer.GetIsBluetoothEnabled()) {
		            // Close any existing connections
			    Network.Disconnect();

				// Show system device list
				AndroidBluetoothMultiplayer.ShowDeviceList(false);
		    } else {
				// The device list is shown later by OnBluetoothAdapterEnabled once Bluetooth comes
				// on.
				_desiredMode = BluetoothMultiplayerMode.Client;
		        // Bluetooth is disabled - let's enable it ourself
		        AndroidBluetoothMultiplayer.RequestEnableBluetooth();
		    }
		}

		public static void BT_Disconnect()
		{
			// Stops discovery and then the plugin, but does not call Network.Disconnect.
			AndroidBluetoothMultiplayer.StopDiscovery();

			AndroidBluetoothMultiplayer.Stop();
		}

		public static void BT_Disable()
		{
		}
	}
}
