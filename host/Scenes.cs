// What each scene and prefab of the game holds, by build index and name: the GameObjects, their components, the
// Inspector values the scripts expect, tags and spawn points. No game rule lives here.
using System;
using iGUI;
using UnityEngine;

public static class Scenes
{
	/// <summary>Fills the engine's scene and prefab tables.</summary>
	public static void Register()
	{
		Engine.AddScene("Welcome", Welcome);
		Engine.AddScene("World", World);
	}

	/// <summary>A GameObject with the given scripts; iGUI scripts get their widgets bound.</summary>
	public static GameObject Object(string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		foreach (var mb in go.GetComponents<MonoBehaviour>()) iGUIBinder.Bind(mb);
		return go;
	}

	/// <summary>Scene 0: the splash.</summary>
	static void Welcome()
	{
		Object("GlobalParam", typeof(GlobalParam));
		Object("AdWork", typeof(cdo_adv_work));
		Object("iGUI", typeof(iGUICode_Welcome));
	}

	/// <summary>Scene 1: the menu.</summary>
	static void World()
	{
		var camera = MainCamera();
		Object("XML_DB", typeof(XML_DB)).GetComponent<XML_DB>().g_obj_camera = camera;
	}

	/// <summary>The scene's main camera.</summary>
	static GameObject MainCamera()
	{
		var go = Object("Main Camera", typeof(Camera), typeof(AudioListener));
		go.tag = "MainCamera";
		return go;
	}
}
