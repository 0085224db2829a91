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

	/// <summary>The tank of a room seat in the battle.</summary>
	static Tank_AI Tank(int seat) =>
		UnityEngine.Object.FindObjectsOfType(typeof(Tank_AI)).Cast<Tank_AI>().FirstOrDefault(t => t.name.Contains("ID" + seat + "_"));

	/// <summary>Runs the game at the clock's speed until the condition holds, for up to S seconds.</summary>
	static void LiveUntil(TestGame game, Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) game.Run("live 0.1");
	}

	[Theory]
	[InlineData("button138")] // Wi-Fi
	[InlineData("button112")] // Bluetooth
	public void Two_copies_meet_chat_get_ready_fight_the_winner_scores_and_both_return_to_the_room(string modeButton)
	{
		using var host = Lobby(modeButton, "Alice");
		host.Run("tap button141");
		using var other = new Copy("seconds 4", "tap image43", "tap button61", "frames 1", "tap " + modeButton, "frames 1",
			"type textfield3 Bob", "tap button142", "live 30 label228 hi", "type textfield5 hello", "tap button144",
			"tap button145", "live 30 label227 Bob in battle", "show label227 label228",
			"live 8", "touch image96 50 0 0.5", "touch button10", "seconds 30", "live 40 label19 You lose", "show label19", "live 10",
			"tap button3", "frames 1", "live 30 label227 Alice (host) waiting", "show label227", "quit");

		host.Run("live 30 label227 Bob", "type textfield5 hi", "tap button144", "live 20 label228 hello", "tap button145",
			"live 20 label227 Bob ready", "tap button146", "frames 1");
		Assert.Equal("0. Alice (host) in battle\n1. Bob in battle\n", Text("label227"));
		Assert.Equal("Alice: hi\nBob: hello\n", Text("label228"));
		host.Run("seconds 1.1");
		Assert.Equal("Battle0", Application.loadedLevelName);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[62].nValue);

		// The host's countdown frees both tanks; the other copy's tank drives forward, towards the host's, and fires.
		Tank_AI mine = Tank(0), bobs = Tank(1);
		Assert.False(mine.g_b_AllowRun);
		host.Run("live 6");
		Assert.True(mine.g_b_AllowRun && bobs.g_b_AllowRun);
		LiveUntil(host, () => bobs.transform.position.z < 55 && UnityEngine.Object.FindObjectsOfType(typeof(bullet)).Length > 0, 20);
		Assert.True(bobs.transform.position.z < 55, "Bob's tank at " + bobs.transform.position);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType(typeof(bullet)));

		// One shell that can destroy it: the other copy's tank takes it, says so, and is gone here too. The battle is
		// judged from its 30th second on.
		mine.g_PP_nAttack = 1000;
		host.Run("touch button10");
		LiveUntil(host, () => bobs == null, 10);
		Assert.True(bobs == null);
		host.Run("seconds 30");
		Assert.Equal("You win", Text("label19"));
		int score = 1000 + mine.g_nArmorDefend * 10;
		Assert.Equal(score, NetCoreWork.g_Result_Score_Got);
		Assert.Equal(score, (int)XML_DB.g_lis_GV_I[41].nValue);
		Assert.Equal(score, (int)XML_DB.g_lis_GV_I[42].nValue);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[63].nValue);

		// The result page's menu button: the score shown, then the room.
		host.Run("tap button3", "frames 1");
		LiveUntil(host, () => NetCoreWork.g_Result_Score_Got == 0, 10);
		Assert.Equal(score.ToString(), Text("label2"));
		Assert.True(Widget("container19").enabled);
		host.Run("tap image188");
		LiveUntil(host, () => iGUICode_ggs.container3.enabled && Text("label227").Contains("Bob waiting"), 20);
		Assert.Equal("0. Alice (host) waiting\n1. Bob waiting\n", Text("label227"));

		var (output, errors) = other.Finish();
		Assert.Contains("label227: \"0. Alice (host) in battle / 1. Bob in battle / \"", output);
		Assert.Contains("label228: \"Alice: hi / Bob: hello / \"", output);
		Assert.Contains("label19: \"You lose\" shown", output);
		Assert.Contains("label227: \"0. Alice (host) waiting / 1. Bob waiting / \"", output);
		Assert.DoesNotContain("did not show", output);
	}

	/// <summary>Online, another player of the stand-in's server plays the other side of the game's messages.</summary>
	[Fact]
	public void Online_the_game_lists_rooms_creates_one_seats_who_joins_fights_and_scores_the_win()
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
		bob.RPC("Photon", "NetMsg2", PhotonTargets.All, "_2_", "035", "_2_", "0", "0_0_0_0_0_0_1_0_0_0_0_0_");
		XML_DB.g_lis_GV_I[70].nValue = 1;
		// Fight waits until the host is ready too.
		game.Run("tap button146", "frames 1");
		Assert.DoesNotContain(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "038");
		game.Run("tap button145", "frames 2");
		Assert.Equal("0. Alice (host) ready\n1. Bob ready\n", Text("label227"));

		game.Run("tap button146", "frames 1");
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "038");
		game.Run("seconds 1.1");
		Assert.Equal("Battle0", Application.loadedLevelName);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[65].nValue);

		// The countdown frees the tanks; Bob's tank goes where his state says; his shell, aimed at Alice, takes its
		// power off her armor, which she reports.
		game.Run("seconds 5");
		Tank_AI mine = Tank(0), bobs = Tank(1);
		Assert.Equal(180f, bobs.transform.eulerAngles.y, 1);
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "60" && (string)m.args[2] == "5");
		Assert.True(mine.g_b_AllowRun && bobs.g_b_AllowRun);
		bob.RPC("Photon", "NetMsg_Car", PhotonTargets.Others, 1, new Vector3(0, 0, 5), "_2_", 1, new Vector3(0, 1, 70), Quaternion.identity,
			new Vector3(0, 0, 0.5f), Vector3.zero, Vector3.zero, Vector3.zero);
		game.Run("seconds 1");
		Assert.True(bobs.transform.position.z > 64, "Bob's tank at " + bobs.transform.position);
		int armor = mine.g_nArmorDefend;
		bob.RPC("Photon", "NetMsg_Shoot", PhotonTargets.Others, "_2_", 1, 0, mine.transform.position, Quaternion.identity, "Bullet(Clone)_40",
			bobs.transform.position + new Vector3(0, 1.2f, -3.2f), Quaternion.Euler(0, 180, 0));
		game.Run("seconds 1");
		Assert.Equal(armor - 40, mine.g_nArmorDefend);
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "90" && (string)m.args[2] == (armor - 40).ToString());
		// Her health item (20 % of her full armor back) is told too.
		game.Run("touch image56", "frames 1");
		Assert.Equal(armor - 40 + mine.g_PP_nDefend / 5, mine.g_nArmorDefend);
		Assert.Contains(bob.Received, m => m.name == "NetMsg_ItemsTNK" && (int)m.args[2] == 0);

		// Alice's state goes out each frame, newer than the last, and her shot with its power.
		var states = bob.Received.Where(m => m.name == "NetMsg_Car").Select(m => (int)m.args[0]).ToList();
		Assert.True(states.Count > 50 && states.SequenceEqual(Enumerable.Range(1, states.Count)));
		game.Run("touch button10");
		Assert.Contains(bob.Received, m => m.name == "NetMsg_Shoot" && (string)m.args[5] == "Bullet(Clone)_" + mine.g_PP_nAttack);
		// It hits Bob's tank, whose armor only Bob reports.
		game.Run("seconds 1");
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(bullet)));
		Assert.Equal(bobs.g_PP_nDefend, bobs.g_nArmorDefend);
		// Bob reports his armor, and uses his health item on it.
		bob.RPC("Photon", "NetMsg2", PhotonTargets.Others, "_2_", "90", "50", "", "");
		bob.RPC("Photon", "NetMsg_ItemsTNK", PhotonTargets.Others, "_2_", 1, 0, bobs.transform.position);
		game.Run("frames 1");
		Assert.Equal(50 + bobs.g_PP_nDefend / 5, bobs.g_nArmorDefend);
		Assert.Equal(0, bobs.g_n_CS5_health);

		// Bob's armor is gone: his tank explodes here, and Alice wins from the 30th second on.
		bob.RPC("Photon", "NetMsg2", PhotonTargets.Others, "_2_", "90", "0", "", "");
		game.Run("seconds 30");
		Assert.True(bobs == null);
		Assert.Equal("You win", Text("label19"));
		int score = 1000 + mine.g_nArmorDefend * 10;
		Assert.Equal(score, (int)XML_DB.g_lis_GV_I[68].nValue);
		Assert.Equal(score, (int)XML_DB.g_lis_GV_I[69].nValue);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[66].nValue);
		game.Run("tap button3");
		Assert.Contains(bob.Received, m => m.name == "NetMsg2" && (string)m.args[1] == "101");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_hosts_track_reaches_who_joins_and_the_host_who_quits_leaves_the_guest_out_of_the_dead_room()
	{
		NetCoreWork.g_n_Sel_TrackMulti = 0;
		using var game = Lobby("button138", "Bob");
		using var other = new Copy("seconds 4", "tap image43", "tap button61", "frames 1", "tap button138", "frames 1",
			"type textfield3 Alice", "select dropDownList2 2", "tap button141", "live 30 label227 Bob", "live 1", "quit");
		game.Run("tap button142");
		LiveUntil(game, () => Text("label227").Contains("Alice"), 30);
		Assert.Equal("0. Alice (host) waiting\n1. Bob waiting\n", Text("label227"));
		Assert.Equal(2, NetCoreWork.g_n_Sel_TrackMulti);

		other.Finish();
		LiveUntil(game, () => !iGUICode_ggs.root2.enabled, 10);
		Assert.True(iGUICode_World.root1.enabled);
		Assert.Equal(0, NetCoreWork.g_n_ServerDown);
		Assert.Empty(Engine.Errors);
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
