using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static TestGame;

public class MultiplayerTests
{
	/// <summary>The lobby of the mode the menu's button picks (on a first run, English chosen), the name typed.</summary>
	static TestGame Lobby(string modeButton, string name)
	{
		var game = new TestGame();
		game.ToMenu();
		game.Run("seconds 4", "tap image43", "tap button61", "frames 1", "tap " + modeButton, "frames 1", "type textfield3 " + name);
		return game;
	}

	/// <summary>The battle the game loads: loaded, or asked for while this branch has no battle scenes.</summary>
	static bool AskedFor(string scene, string output, string errors) =>
		output.Contains(" " + scene + "] ") || errors.Contains("Level '" + scene + "' is not in the build");

	/// <summary>Another copy of the game: the built host in its own process with its own data, running a script.</summary>
	sealed class Copy : IDisposable
	{
		readonly string data = Path.Combine(Path.GetTempPath(), "tankgame-copy-" + Guid.NewGuid().ToString("N"));
		readonly Process process;
		readonly Task<string> output, errors;

		public Copy(params string[] script)
		{
			var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			foreach (var a in new[] { typeof(Program).Assembly.Location, "--data", data }) start.ArgumentList.Add(a);
			process = Process.Start(start);
			output = process.StandardOutput.ReadToEndAsync();
			errors = process.StandardError.ReadToEndAsync();
			process.StandardInput.Write(string.Join("\n", script) + "\n");
			process.StandardInput.Close();
		}

		public (string output, string errors) Finish()
		{
			if (!process.WaitForExit(120000)) process.Kill(true);
			return (output.Result, errors.Result);
		}

		public void Dispose()
		{
			if (!process.HasExited) process.Kill(true);
			if (Directory.Exists(data)) Directory.Delete(data, true);
		}
	}

	[Theory]
	[InlineData("button138")] // Wi-Fi
	[InlineData("button112")] // Bluetooth
	public void Two_copies_meet_in_a_room_chat_get_ready_and_both_load_the_hosts_battle(string modeButton)
	{
		using var host = Lobby(modeButton, "Alice");
		host.Run("tap button141");
		using var other = new Copy("seconds 4", "tap image43", "tap button61", "frames 1", "tap " + modeButton, "frames 1",
			"type textfield3 Bob", "tap button142", "live 30 label228 hi", "type textfield5 hello", "tap button144",
			"tap button145", "live 30 label227 Bob in battle", "show label227 label228", "live 2", "quit");

		host.Run("live 30 label227 Bob", "type textfield5 hi", "tap button144", "live 20 label228 hello", "tap button145",
			"live 20 label227 Bob ready", "tap button146", "frames 1");
		Assert.Equal("0. Alice (host) in battle\n1. Bob in battle\n", Text("label227"));
		Assert.Equal("Alice: hi\nBob: hello\n", Text("label228"));
		host.Run("seconds 1.1");
		Assert.True(AskedFor("Battle0", host.Output.ToString(), string.Join("\n", Engine.Errors.Select(e => e.Message))));
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[62].nValue);

		var (output, errors) = other.Finish();
		Assert.Contains("label227: \"0. Alice (host) in battle / 1. Bob in battle / \"", output);
		Assert.Contains("label228: \"Alice: hi / Bob: hello / \"", output);
		Assert.True(AskedFor("Battle0", output, errors), output + errors);
	}

	/// <summary>Online, another player of the stand-in's server plays the other side of the game's messages.</summary>
	[Fact]
	public void Online_the_game_lists_rooms_creates_one_seats_who_joins_and_both_go_to_battle()
	{
		using var game = Lobby("button139", "Alice");
		var carol = new PhotonClient("Carol");
		carol.ConnectUsingSettings("v1.0");
		carol.CreateRoom("WWT2Carol", true, true, 6);
		game.Run("frames 2");
		Assert.Contains("1/6  WWT2Carol", Text("label226"));

		game.Run("type textfield4 Alice", "tap button141", "frames 2");
		var bob = new PhotonClient("Bob");
		bob.ConnectUsingSettings("v1.0");
		bob.JoinRoom("WWT2Alice");
		game.Run("frames 2");
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "011" && (string)m.args[2] == "_2_" && (string)m.args[4] == "1");
		bob.RPC("Photon", "NetMsg2", PhotonTargets.All, "_2_", "021", "_2_", "Bob", "1_0");
		bob.RPC("Photon", "NetMsg2", PhotonTargets.All, "_2_", "035", "_2_", "0", "0_0_0_0_0_0_0_0_0_0_0_0_");
		game.Run("tap button145", "frames 2");
		Assert.Equal("0. Alice (host) ready\n1. Bob ready\n", Text("label227"));

		game.Run("tap button146", "frames 1");
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "038");
		game.Run("seconds 1.1");
		Assert.True(AskedFor("Battle0", game.Output.ToString(), string.Join("\n", Engine.Errors.Select(e => e.Message))));
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[65].nValue);
	}

	[Fact]
	public void A_player_who_leaves_frees_the_seat_and_the_host_who_leaves_closes_the_room_and_is_back_in_the_menu()
	{
		using var game = Lobby("button139", "Alice");
		game.Run("frames 2", "type textfield4 Alice", "tap button141", "frames 2");
		var bob = new PhotonClient("Bob");
		bob.ConnectUsingSettings("v1.0");
		bob.JoinRoom("WWT2Alice");
		game.Run("frames 2");
		bob.RPC("Photon", "NetMsg2", PhotonTargets.All, "_2_", "021", "_2_", "Bob", "1_0");
		game.Run("frames 1");
		Assert.Equal("0. Alice (host) waiting\n1. Bob waiting\n", Text("label227"));

		bob.LeaveRoom();
		game.Run("frames 2");
		Assert.Equal("0. Alice (host) waiting\n", Text("label227"));

		game.Run("tap button147", "frames 1");
		Assert.False(iGUICode_ggs.root2.enabled);
		Assert.True(iGUICode_World.root1.enabled);
		Assert.Empty(bob.GetRoomList());
		Assert.Empty(Engine.Errors);
	}
}
