using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game started as the host starts it, with its saves in a temporary folder.</summary>
public sealed class TestGame : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "tankgame-test-" + Guid.NewGuid().ToString("N"));
	public readonly StringWriter Output = new StringWriter();
	public Commands Commands { get; private set; }

	public TestGame() => Restart();

	/// <summary>Starts the game again, as a new process would, keeping the saves.</summary>
	public void Restart()
	{
		Commands = new Commands(Output);
		Program.Boot(Data);
	}

	public void Run(params string[] lines)
	{
		foreach (var line in lines) Commands.Run(line);
	}

	public void Frames(int n) => Commands.Frames(n);

	/// <summary>Runs from the splash until the menu scene has loaded and its scripts have started.</summary>
	public void ToMenu()
	{
		for (int i = 0; i < 10 && Engine.LoadedLevel != 1; i++) Frames(1);
		Frames(1);
	}

	public static iGUI.iGUIElement Widget(string name) => iGUI.iGUIBinder.Find(name);

	public static string Text(string name) => Widget(name).label.text;

	/// <summary>A saved game value, XML_DB.g_lis_GV_I[i].</summary>
	public static int GV(int i) => XML_DB.g_lis_GV_I[i].nValue;

	public void Dispose()
	{
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
