// The start: plays Unity's part for the game. It boots the player on scene 0 and reads typed commands, one a line,
// from standard input (a run can be a file piped in). The README lists the commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = null;
		int seed = 0;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--offline") Offline = true;
			else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i]);
		}
		var commands = new Commands(Console.Out);
		Boot(data ?? Application.persistentDataPath, seed);
		commands.Report();
		string line;
		while (!Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
			if (!commands.Run(line)) break;
		return 0;
	}

	/// <summary>--offline: the device has no network and the game-server stand-in is not started.</summary>
	public static bool Offline;

	/// <summary>A fresh start of the game, as a new process would be: the game's statics back to their first
	/// values, the engine emptied, scene 0 loaded. Saves under dataPath stay.</summary>
	public static void Boot(string dataPath, int seed = 0)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		iGUI.iGUIBinder.Elements.Clear();
		GoogleMobileAds.Api.Ad.Reset();
		ResetStatics();
		Application.persistentDataPath = dataPath;
		Application.internetReachability = Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		HTTP.Request.ServerAddress = WWW.ServerAddress = Offline ? null : GameServer.Start();
		UnityEngine.Random.seed = seed;
		Scenes.Register();
		Engine.Start();
	}

	static List<(FieldInfo field, object value)> initialStatics;

	/// <summary>Puts every static field of the game's scripts back to the value it had before the first start
	/// (collections as fresh copies).</summary>
	static void ResetStatics()
	{
		if (initialStatics == null)
		{
			const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			initialStatics = typeof(GlobalParam).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(flags)).Where(f => !f.IsLiteral && !f.IsInitOnly)
				.Select(f => (f, f.GetValue(null))).ToList();
			return;
		}
		foreach (var (field, value) in initialStatics)
			field.SetValue(null, value is Array a ? a.Clone()
				: value is IList || value is IDictionary ? Activator.CreateInstance(value.GetType(), value)
				: value);
	}
}
