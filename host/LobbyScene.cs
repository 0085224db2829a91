// Scene 1's multiplayer part: the network objects (NetCoreWork with its NetworkView and the Bluetooth bridge BTooth;
// PhotonCore and PhotonWork with their PhotonView), which keep themselves across scenes, so they come with the first
// load of scene 1 only; and the lobby's screen iGUICode_ggs, hidden until the menu opens it, on its lobby page.
using iGUI;
using LostPolygon.AndroidBluetoothMultiplayer.Examples;
using UnityEngine;

public static class LobbyScene
{
	public static void Build()
	{
		if (!GameObject.Find("NetCoreWork"))
		{
			Scenes.Object("NetCoreWork", typeof(NetCoreWork), typeof(NetworkView), typeof(BTooth));
			Scenes.Object("Photon", typeof(PhotonCore), typeof(PhotonWork), typeof(PhotonView));
		}
		var ggs = Scenes.Object("iGUI_ggs", typeof(iGUICode_ggs)).GetComponent<iGUICode_ggs>();
		iGUICode_ggs.root2.enabled = false;
		iGUICode_ggs.container3.enabled = false;
		var captions = new (iGUIElement, string)[] { (ggs.button141, "Host"), (ggs.button142, "Join"), (ggs.button143, "Back"),
			(ggs.button144, "Send"), (ggs.button145, "Ready"), (ggs.button146, "Fight"), (ggs.button147, "Leave") };
		foreach (var (e, text) in captions) e.label.text = text;
	}
}
