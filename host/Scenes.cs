// What each scene and prefab of the game holds, by build index and name: the GameObjects, their components, the
// Inspector values the scripts expect, tags and spawn points. No game rule lives here.
using System;
using System.Linq;
using iGUI;
using UnityEngine;

public static class Scenes
{
	/// <summary>Fills the engine's scene and prefab tables.</summary>
	public static void Register()
	{
		Engine.AddScene("Welcome", Welcome);
		Engine.AddScene("World", World);
		BattleScene.Register();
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

	/// <summary>Scene 1: the menu, with the garage's tank models, the lobby's screen and the network objects.</summary>
	static void World()
	{
		var camera = MainCamera();
		camera.AddComponent<RTSCam>();
		camera.transform.position = new Vector3(0, 3, -8);
		camera.transform.LookAt(Vector3.zero);
		Object("XML_DB", typeof(XML_DB)).GetComponent<XML_DB>().g_obj_camera = camera;
		Object("gpic", typeof(gpic));

		var gui = Object("iGUI", typeof(iGUICode_World), typeof(AudioSource));
		var world = gui.GetComponent<iGUICode_World>();
		world.bgmMusic = gui.GetComponent<AudioSource>();
		world.bgmMusic.clip = new AudioClip { name = "bgm" };
		world.bgmMusic.loop = true;
		world.container38.enabled = false;
		world.button102.label.text = "Equip";
		foreach (var slider in new[] { world.intHorizontalSlider1, world.intHorizontalSlider2 }) slider.min = slider.allowedMin = 1;
		world.dropDownList1.options = Enumerable.Range(0, 18).Select(i => new GUIContent("board " + i)).ToArray();
		LobbyScene.Build();

		for (int i = 0; i < Tanks; i++) TankModel(i);
		for (int i = 0; i < 2; i++)
		{
			var light = Object("Light" + i, typeof(Light));
			light.tag = "Light";
			light.light.enabled = false;
		}
	}

	/// <summary>One model a tank of Resources/xml/tlb_cars.xml.</summary>
	const int Tanks = 3;
	/// <summary>Launcher and gun models a tank carries (the grades of Resources/xml/weapon_detail.xml).</summary>
	const int WeaponModels = 3;

	/// <summary>A garage model, tagged with GameBase's car-model prefix (S[78]) and its index; hidden until shown.</summary>
	static GameObject TankModel(int index)
	{
		var tank = Object("Tank" + index);
		tank.tag = "CarModel" + index;
		Child(tank, "Body", typeof(MeshRenderer), typeof(carSkin), typeof(Opt_Reflect));
		var launcher = Child(tank, "Launcher", typeof(Shoot_Missile));
		var gun = Child(tank, "Gun", typeof(Shoot_Gun));
		for (int i = 0; i < WeaponModels; i++)
		{
			Child(launcher, "Launcher" + i, typeof(MeshRenderer));
			Child(gun, "Gun" + i, typeof(MeshRenderer));
		}
		foreach (var r in tank.GetComponentsInChildren<Renderer>()) r.enabled = false;
		return tank;
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var go = Object(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The scene's main camera.</summary>
	static GameObject MainCamera()
	{
		var go = Object("Main Camera", typeof(Camera), typeof(AudioListener));
		go.tag = "MainCamera";
		return go;
	}
}
