using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>The menu's posts to the game's server, answered by the game-server stand-in the host starts.</summary>
public class OnlineTests
{
	/// <summary>Starts the game again, to the menu past its opening.</summary>
	static void Again(TestGame game)
	{
		// Restart keeps the save folder. The seven seconds cover the opening and let the start-up
		// requests be answered.
		game.Restart();
		game.ToMenu();
		game.Run("seconds 7");
	}

	static Texture Image(string name) => ((iGUI.iGUIImage)Widget(name)).image;

	/// <summary>The row of the board that shows the name, or -1.</summary>
	static int Row(string name) => Enumerable.Range(0, 10).FirstOrDefault(i => Widget("label" + (194 + i)).enabled && Text("label" + (194 + i)) == name, -1);

	[Fact]
	public void Game_init_takes_the_server_time_gap_the_coins_taken_back_and_the_version_status()
	{
		using var game = MenuTests.Menu();
		XML_DB.g_lis_GV_I[25].nValue = 4400;
		XML_DB.GV_Save();
		GameServer.LatestVersion = GameServer.MinVersion = "1.2.0";
		GameServer.CoinAdjustments[4400] = 300;
		try
		{
			Again(game);
			// The expected gap is UTC Unix seconds minus local seconds counted from DateTime's
			// epoch. Five seconds either way allow for timing.
			long gap = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			Assert.InRange((long)XML_DB.g_lis_GV_LG[2].lValue, gap - 5, gap + 5);
			// The 300 listed for uid 4400 is taken back, giving 4700. The second boot still finds
			// 4700, so the adjustment is applied once.
			Assert.Equal(4700, GV(0));
			Assert.True(Widget("label57").enabled);
			Assert.Contains("1.2.0", Text("label57"));
			Assert.True(Widget("container24").enabled);

			Again(game);
			Assert.Equal(4700, GV(0));
		}
		finally
		{
			GameServer.LatestVersion = "1.1.5";
			GameServer.MinVersion = "1.0.0";
			GameServer.CoinAdjustments.Clear();
		}
	}

	[Fact]
	public void A_battle_score_submitted_shows_on_the_boards_by_type_and_scope_with_name_score_and_tank()
	{
		using var game = MenuTests.Menu();
		// Slots 18 and 49 get 1000 and 700, with 44 and 50 set to 1. One frame later the submit
		// page, container19, is open.
		XML_DB.g_lis_GV_I[18].nValue = 1000;
		XML_DB.g_lis_GV_I[44].nValue = 1;
		XML_DB.g_lis_GV_I[49].nValue = 700;
		XML_DB.g_lis_GV_I[50].nValue = 1;
		game.Run("frames 1");
		Assert.True(Widget("container19").enabled);
		game.Run("type textfield1 Gunner", "tap button41", "seconds 2");
		Assert.False(Widget("container19").enabled);
		Assert.True(GV(25) >= 1000);

		XML_DB.g_lis_GV_I[24].nValue = 1;
		game.Run("tap button6", "frames 1");
		Assert.Equal(1, GV(24));
		// Board type 1 opens at dropdown entry 14. Gunner's row (names in label194–203, scores
		// from label204, tank images from image250) shows 1700 where 1000 and 700 were set, with
		// the tank image present.
		Assert.Equal(14, ((iGUI.iGUIDropDownList)Widget("dropDownList1")).selectedIndex);
		int row = Row("Gunner");
		Assert.True(row >= 0);
		Assert.Equal("1700", Text("label" + (204 + row)));
		Assert.True(Widget("image" + (250 + row)).enabled);
		Assert.NotNull(Image("image" + (250 + row)));

		game.Run("select dropDownList1 5", "frames 1");
		Assert.Equal(2, GV(24));
		Assert.Equal("Today: Score", ((iGUI.iGUIDropDownList)Widget("dropDownList1")).options[5].text);
		Assert.Equal("Score", Text("label79"));
		row = Row("Gunner");
		Assert.Equal("700", Text("label" + (204 + row)));
		Assert.True(Widget("image" + (250 + row)).enabled);
		Assert.False(Widget("image201").enabled);
	}

	[Fact]
	public void A_reward_submit_refuses_a_short_name_and_keeps_the_uid_the_server_gives()
	{
		using var game = MenuTests.Menu();
		game.Run("tap button71", "ad click 20", "seconds 3");
		Assert.True(Widget("container19").enabled);
		// A two-letter name is refused: the page stays open and slot 25 keeps -1.
		game.Run("type textfield1 ab", "tap button41", "frames 2");
		Assert.True(Widget("container19").enabled);
		Assert.Equal(-1, GV(25));

		game.Run("tap image188", "tap button71", "ad click 20", "seconds 3", "type textfield1 Tanker", "tap button41", "frames 2");
		Assert.False(Widget("container19").enabled);
		int uid = GV(25);
		Assert.True(uid >= 1000);

		Again(game);
		Assert.Equal(uid, GV(25));
	}

	[Fact]
	public void A_player_with_a_uid_and_no_region_posts_it_and_keeps_the_region_the_server_gives()
	{
		using var game = MenuTests.Menu();
		XML_DB.g_lis_GV_I[25].nValue = 4321;
		XML_DB.GV_Save();
		Assert.Equal("", XML_DB.g_str_Region);

		Again(game);
		Assert.Equal(GameServer.LocalRegion, XML_DB.g_str_Region);
		Again(game);
		Assert.Equal(GameServer.LocalRegion, XML_DB.g_str_Region);
	}

	[Fact]
	public void Cloud_restore_brings_back_the_progress_backed_up_under_the_signed_in_account()
	{
		// A fresh account keeps this test's backup apart from other tests' backups, and finally
		// sets the default account back.
		Facebook.FB.DeviceAccount = "2" + Guid.NewGuid().ToString("N");
		try
		{
			using var game = MenuTests.Menu();
			// With the server out of reach, restore and backup fail and can be tried again.
			HTTP.Request.ServerAddress = "http://127.0.0.1:1/";
			game.Run("tap button65", "tap button141", "frames 1");
			Assert.Equal("Restore failed.", Text("label217"));
			game.Run("tap button140", "frames 1");
			Assert.Equal("Backup failed.", Text("label217"));
			HTTP.Request.ServerAddress = GameServer.Address;
			Assert.True(Widget("button140").enabled && Widget("button141").enabled);
			game.Run("tap button141", "frames 1");
			Assert.Equal("Restore failed.", Text("label217"));

			Again(game);
			game.Run("tap button65", "tap button140", "frames 1");
			Assert.Equal("Backup complete!", Text("label217"));
			int money = GV(0);
			XML_DB.g_lis_GV_I[0].nValue = 1;
			game.Run("tap button141", "frames 1");
			Assert.Equal("Restore complete!", Text("label217"));
			Assert.Equal(money, GV(0));
		}
		finally { Facebook.FB.DeviceAccount = "100000000000001"; }
	}

	[Fact]
	public void Promo_pictures_are_fetched_cached_and_shown_and_a_promo_opens_its_link()
	{
		using var game = MenuTests.Menu();
		game.Run("seconds 1");
		Assert.Equal(256, Image("image38").width);
		Assert.Equal(200, Image("image83").width);
		// The fetched picture is cached as a file in the save folder, and tapping a promo writes
		// its link to the output.
		Assert.True(File.Exists(Path.Combine(game.Data, "promo_tank_arena.png")));
		game.Run("tap image38");
		Assert.Contains("[open url] https://example.org/games/promo_tank_arena/android", game.Output.ToString());

		Again(game);
		Assert.Equal(256, Image("image38").width);
		// After a boot, every promo entry has status 18 and the picture is again 256 wide.
		Assert.All(gpic.g_lis_GPData, d => Assert.Equal(18, d.nStatus));
	}

	[Fact]
	public void A_promo_picture_whose_download_failed_is_fetched_at_the_next_start()
	{
		using var game = new TestGame();
		WWW.ServerAddress = "http://127.0.0.1:1/";
		game.ToMenu();
		game.Run("seconds 4", "tap image43", "tap button61", "seconds 1");
		Assert.All(gpic.g_lis_GPData, d => Assert.Equal(3, d.nStatus));

		Again(game);
		// The unreachable picture address left every entry at status 3. This boot fetches the
		// picture at 256 wide, and every entry has status 8.
		Assert.Equal(256, Image("image38")?.width);
		Assert.All(gpic.g_lis_GPData, d => Assert.Equal(8, d.nStatus));
	}

	[Fact]
	public void Offline_the_board_shows_its_error_image_and_backups_and_submits_fail()
	{
		Program.Offline = true;
		try
		{
			using var game = MenuTests.Menu();
			// In offline mode no server time gap is stored, the board shows error image201, and
			// backup reports no connection. A submit shows image203 and keeps uid -1.
			Assert.Equal(0, XML_DB.g_lis_GV_LG[2].lValue);
			game.Run("tap button6", "frames 1");
			Assert.True(Widget("image201").enabled);
			game.Run("tap button42", "tap button65", "tap button140");
			Assert.Equal("No internet connection.", Text("label217"));
			game.Run("tap button142", "tap button71", "ad click 20", "seconds 3", "type textfield1 Tanker", "tap button41", "frames 2");
			Assert.True(Widget("image203").enabled);
			Assert.Equal(-1, GV(25));
		}
		finally { Program.Offline = false; }
	}
}
