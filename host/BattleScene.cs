// What the battle scenes and their prefabs hold: one scene per track of Resources/xml/tlb_scenes.xml, named by its
// LoadScene and at build index track + 2, then "MDone"; each tank's prefab (PreFab/<PreFabName>), the shell, the
// hit and explosion effects, the air bomb's plane (items/APlane) and its bomb (items/ABomb). No game rule lives here.
using UnityEngine;

public static class BattleScene
{
	const int Tracks = 3, Tanks = 3;

	/// <summary>Adds the battle scenes after the menu, and the prefabs.</summary>
	public static void Register()
	{
		for (int i = 0; i < Tracks; i++)
		{
			int track = i;
			Engine.AddScene("Battle" + i, () => Battle(track));
		}
		Engine.AddScene("MDone", () => { });
		for (int i = 0; i < Tanks; i++)
		{
			int car = i;
			Engine.AddPrefab("PreFab/Tank_" + i, () => Tank(car));
		}
		Engine.AddPrefab("PreFab/Bullet", Bullet);
		Engine.AddPrefab("PreFab/Hit", () => Effect("Hit"));
		Engine.AddPrefab("PreFab/Explosion", () =>
		{
			var explosion = Effect("Explosion");
			explosion.AddComponent<explo>().g_as_explo = explosion.audio;
			return explosion;
		});
		Engine.AddPrefab("items/ABomb", ABomb);
		Engine.AddPrefab("items/APlane", APlane);
	}

	/// <summary>Spawn points Pos0 (the player's) to Pos5: place and heading.</summary>
	static readonly float[,] Spawns = { { 0, 0, 0 }, { 0, 60, 180 }, { -40, 80, 180 }, { 40, 80, 180 }, { -80, 120, 180 }, { 80, 120, 180 } };
	/// <summary>Trees: x, z.</summary>
	static readonly float[,] Trees = { { 20, 0 }, { -20, 20 }, { 25, 40 }, { -30, 50 }, { 60, 30 }, { -60, 90 } };

	/// <summary>A battle: camera, data, the battle screen, spawn points and trees.</summary>
	static void Battle(int track)
	{
		var camera = Scenes.Object("Main Camera", typeof(Camera), typeof(AudioListener), typeof(camfollow));
		camera.tag = "MainCamera";
		Scenes.Object("XML_DB", typeof(XML_DB)).GetComponent<XML_DB>().g_obj_camera = camera;
		Scenes.Object("gDat_Battle", typeof(gDat_Battle)).GetComponent<gDat_Battle>().g_nSceneID = track;

		var gui = Scenes.Object("iGUI", typeof(iGUICode_Scence0));
		var screen = gui.GetComponent<iGUICode_Scence0>();
		screen.bgmMusic = Sound(gui, "bgm", true);
		screen.Music_Win = Sound(gui, "win", false);
		screen.Music_Fail = Sound(gui, "fail", false);
		screen.label6.enabled = false;

		for (int i = 0; i < Spawns.GetLength(0); i++)
		{
			var pos = Scenes.Object("Pos" + i);
			pos.tag = "Pos" + i;
			pos.transform.position = new Vector3(Spawns[i, 0], 0, Spawns[i, 1]);
			pos.transform.eulerAngles = new Vector3(0, Spawns[i, 2], 0);
			var multiPos = Scenes.Object("MultiPos_" + i).transform;
			multiPos.position = pos.transform.position;
			multiPos.rotation = pos.transform.rotation;
		}
		for (int i = 0; i < Trees.GetLength(0); i++)
		{
			var tree = Scenes.Object("Tree" + i, typeof(MeshRenderer), typeof(Opt_Tree), typeof(Trees_AI), typeof(BoxCollider));
			tree.transform.position = new Vector3(Trees[i, 0], 0, Trees[i, 1]);
			tree.GetComponent<BoxCollider>().size = new Vector3(1, 6, 1);
			tree.GetComponent<BoxCollider>().center = new Vector3(0, 3, 0);
			tree.GetComponent<Trees_AI>().Effect_Impact = Engine.Prefab("PreFab/Hit");
		}
	}

	static AudioSource Sound(GameObject go, string clip, bool loop)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		source.loop = loop;
		return source;
	}

	/// <summary>A tank: hull (3 x 3 x 5 box) with its turret, the cannon on the turret and the muzzle at the cannon's
	/// end. The tank's own armor is its row's Armor in tlb_cars.xml. Tanks carry the tag the air bomb's plane looks for.</summary>
	static GameObject Tank(int car)
	{
		var tank = new GameObject("Tank_" + car, typeof(Tank_AI), typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer));
		tank.tag = "Player";
		tank.GetComponent<BoxCollider>().size = new Vector3(3, 3, 5);
		tank.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		var ai = tank.GetComponent<Tank_AI>();
		ai.g_nArmorMax = 100 + 50 * car;
		ai.g_obj_Turret = Part(tank, "Turret", new Vector3(0, 1, 0));
		ai.g_obj_Cannon = Part(ai.g_obj_Turret, "Cannon", new Vector3(0, 0.2f, 1));
		ai.g_tr_FirePoint = Part(ai.g_obj_Cannon, "FirePoint", new Vector3(0, 0, 2.2f)).transform;
		ai.g_obj_Bullet = Engine.Prefab("PreFab/Bullet");
		ai.g_obj_Explosion = Engine.Prefab("PreFab/Explosion");
		return tank;
	}

	static GameObject Part(GameObject parent, string name, Vector3 at)
	{
		var go = new GameObject(name, typeof(MeshRenderer));
		go.transform.parent = parent.transform;
		go.transform.localPosition = at;
		return go;
	}

	static GameObject Bullet()
	{
		var shell = new GameObject("Bullet", typeof(MeshRenderer), typeof(Rigidbody), typeof(SphereCollider), typeof(bullet));
		shell.GetComponent<SphereCollider>().radius = 0.2f;
		shell.GetComponent<bullet>().gobj_Hit000 = Engine.Prefab("PreFab/Hit");
		return shell;
	}

	/// <summary>A hit or explosion effect: its sound, gone after 3 s.</summary>
	static GameObject Effect(string name)
	{
		var effect = new GameObject(name, typeof(AudioSource), typeof(Time2Del));
		effect.audio.clip = new AudioClip { name = name };
		return effect;
	}

	/// <summary>The bomb: it falls (the physics stand-in has no gravity) and is gone after 3 s if it hits nothing.</summary>
	static GameObject ABomb()
	{
		var bomb = new GameObject("ABomb", typeof(MeshRenderer), typeof(Rigidbody), typeof(SphereCollider), typeof(ABomb), typeof(AudioSource), typeof(Time2Del));
		bomb.rigidbody.velocity = new Vector3(0, -30, 0);
		var script = bomb.GetComponent<ABomb>();
		script.g_as_dropping = bomb.audio;
		script.g_as_explo = bomb.AddComponent<AudioSource>();
		script.g_as_explo.clip = new AudioClip { name = "ABomb" };
		script.g_obj_expo = Engine.Prefab("PreFab/Explosion");
		return bomb;
	}

	/// <summary>The air bomb's plane: engine sound, propeller and the bomb's drop point under it; no collider.</summary>
	static GameObject APlane()
	{
		var plane = new GameObject("APlane", typeof(MeshRenderer), typeof(APlane), typeof(AudioSource));
		var script = plane.GetComponent<APlane>();
		script.g_as_engine = plane.audio;
		script.g_obj_prop = Part(plane, "Prop", new Vector3(0, 0, 2));
		script.g_obj_TankBombDropPos = Part(plane, "DropPos", new Vector3(0, -1, 0));
		script.g_obj_expo = Engine.Prefab("PreFab/Explosion");
		return plane;
	}
}
