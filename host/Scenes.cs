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
		Object("iGUI", typeof(iGUICode_Welcome));
	}

	/// <summary>Scene 1: the menu.</summary>
	static void World()
	{
	}
}
