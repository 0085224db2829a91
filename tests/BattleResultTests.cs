using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static BattleTests;
using static TestGame;

public class BattleResultTests
{
	static iGUICode_Scence0 Screen => UnityEngine.Object.FindObjectsOfType(typeof(iGUICode_Scence0)).Cast<iGUICode_Scence0>().First();

	/// <summary>Sets the battle's time left.</summary>
	static void TimeLeft(float seconds) =>
		typeof(iGUICode_Scence0).GetField("g_f_BattleTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Screen, seconds);

	static Tank_AI[] Enemies() => Enumerable.Range(1, 5).Select(Tank).Where(t => t != null).ToArray();

	[Fact]
	public void Enemy_tanks_drive_to_the_player_turn_their_turrets_on_it_and_fire_and_stand_once_frozen()
	{
		using var game = Battle(live: true);
		var player = Tank(0);
		var enemy = Tank(3);
		int armor = player.g_nArmorDefend;
		float far = (enemy.transform.position - player.transform.position).magnitude;
		game.Run("seconds 1");
		Assert.True((enemy.transform.position - player.transform.position).magnitude < far - 10);
		game.Run("seconds 3");
		Assert.True(player.g_nArmorDefend < armor);
		Vector3 toPlayer = player.transform.position - enemy.g_obj_Turret.transform.position;
		Assert.True(Vector3.Angle(enemy.g_obj_Turret.transform.forward, new Vector3(toPlayer.x, 0, toPlayer.z)) < 3);

		// The player's tank lost: the battle fails and every tank is frozen.
		UnityEngine.Object.Destroy(player.gameObject);
		game.Run("seconds 1");
		Assert.Equal("Track 1 failed", Text("label19"));
		var at = Enemies().Select(t => t.transform.position).ToArray();
		game.Run("seconds 2");
		Assert.Equal(at, Enemies().Select(t => t.transform.position).ToArray());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Destroying_every_enemy_wins_coins_with_the_VIP_bonus_and_unlocks_the_next_track_Next_Retry_and_Menu_load_their_scenes()
	{
		int coins = 0, score = 0;
		using var game = Battle(() =>
		{
			coins = XML_DB.g_lis_GV_I[0].nValue;
			score = XML_DB.g_lis_GV_I[49].nValue;
			XML_DB.g_lis_GV_LG[4].lValue = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		});
		TimeLeft(100.5f);
		Tank(0).g_nArmorDefend = 50;
		foreach (var t in Enemies()) UnityEngine.Object.Destroy(t.gameObject);
		game.Run("seconds 0.6");
		Assert.True(Widget("container2").enabled);
		Assert.Equal("Track 1 cleared", Text("label19"));
		// (3 tanks * 1000 + 100 s * 20 + 50 armor * 10) on the first track (+0 %), VIP +50 %.
		Assert.Equal(coins + 5500 * 150 / 100, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(score + 5500, (int)XML_DB.g_lis_GV_I[49].nValue);
		Assert.Equal(0, XML_DB.lis_SceneData[1].nLock);
		Assert.True(Widget("label6").enabled);

		game.Run("tap button5", "seconds 2");
		Assert.Equal("Battle1", Application.loadedLevelName);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[51].nValue);

		// Time out in the next track: it fails ("Time over"); Retry loads it again, Menu goes back to the track list.
		TimeLeft(0.1f);
		game.Run("seconds 1");
		Assert.Equal("Track 2 failed", Text("label19"));
		Assert.Equal("Time over", Text("label8"));
		Assert.False(Widget("label6").enabled);
		game.Run("tap button4", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(2, game.Output.ToString().Split("[scene 3 Battle1]").Length - 1);
		game.Run("seconds 2");
		UnityEngine.Object.Destroy(Tank(0).gameObject);
		game.Run("seconds 1", "tap button3", "frames 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[44].nValue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void After_a_loss_the_interstitial_continue_adds_time_and_rebirths_the_tank_at_Pos0_keeping_the_item_stock()
	{
		using var game = Battle(() => { XML_DB.g_lis_GV_I[70].nValue = 2; XML_DB.g_lis_GV_I[71].nValue = 3; });
		game.Run("touch image96 50 0 1");
		foreach (var t in Enemies()) t.transform.position += new Vector3(0, 0, 1000);
		UnityEngine.Object.Destroy(Tank(0).gameObject);
		game.Run("seconds 1");
		Assert.True(Widget("button23").enabled);
		game.Run("tap button23", "ad click 20", "seconds 1");

		var player = Tank(0);
		Assert.NotNull(player);
		// Half the track's 3 minutes added.
		Assert.Matches("^4:2", Text("label3"));
		Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
		Assert.Equal(player.g_PP_nDefend, player.g_nArmorDefend);
		Assert.True(Widget("container1").enabled);
		Assert.True(Enemies().All(t => t.g_b_AllowRun && t.g_obj_Target == player.gameObject));
		Assert.Equal(2, player.g_n_CS5_health);
		Assert.Equal(3, (int)XML_DB.g_lis_GV_I[71].nValue);

		// Quit to the menu and fight again: a new loss offers the continue again.
		game.Run("tap image5", "tap button15", "seconds 1", "tap button16", "tap button29", "seconds 2");
		UnityEngine.Object.Destroy(Tank(0).gameObject);
		game.Run("seconds 1");
		Assert.True(Widget("label5").enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Pause_stops_the_battle_resume_goes_on_the_settings_reach_the_tank_and_the_save_and_quit_goes_to_the_tracks()
	{
		using var game = Battle(live: true);
		var enemy = Tank(3);
		game.Run("tap image5", "frames 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Destroy tanks", Text("label29"));
		var at = enemy.transform.position;
		game.Run("seconds 1");
		Assert.Equal(at, enemy.transform.position);

		// The anti-slip button is hidden (the screen's Start hides it); its handler saves the setting.
		game.Run("tap button20", "tap button22");
		Screen.button31_ClickUp(null);
		Assert.Equal(1.25f, Tank(0).g_f_Sensitive);
		Assert.Equal(1, Tank(0).g_nSet_Accelero_Axis_Swap);
		Assert.Equal("Anti-slip: on", Text("button31"));
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[34].nValue);

		game.Run("tap button6", "seconds 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(at, enemy.transform.position);
		game.Run("tap image5", "tap button15", "frames 2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[44].nValue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_5K_race_ends_at_its_distance_pays_its_award_keeps_the_best_time_and_the_menu_shows_it()
	{
		int coins = 0;
		using var game = Battle(() => { coins = XML_DB.g_lis_GV_I[0].nValue; XML_DB.lis_SceneData[0].nScore2 = 100; }, "button13");
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Tank_AI)));
		// 500 m at 60 km/h: 30 s.
		game.Run("touch image96 1450 0 1");
		Assert.False(Widget("container2").enabled);
		game.Run("touch image96 100 0 1");
		Assert.True(Widget("container2").enabled);
		Assert.Equal("Race 5K", Text("label19"));
		Assert.Equal(coins + 300, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(100, XML_DB.lis_SceneData[0].nScore2);

		// A first time is kept; the menu's race page shows it.
		game.Run("tap button4", "seconds 2");
		XML_DB.lis_SceneData[0].nScore2 = 0;
		game.Run("touch image96 1550 0 1");
		int best = XML_DB.lis_SceneData[0].nScore2;
		Assert.InRange(best, 3000, 3300);
		game.Run("tap button3", "seconds 1", "tap button98", "tap button13");
		Assert.Equal(XML_DB.Int_2_Time(best), Text("label29"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void A_race_fails_when_the_time_runs_out()
	{
		using var game = Battle(null, "button13");
		TimeLeft(0.1f);
		game.Run("seconds 1");
		Assert.True(Widget("container2").enabled);
		Assert.Equal("Track 1 failed", Text("label19"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_machine_gun_missiles_and_brake_act_and_spend_their_stock()
	{
		using var game = Battle(() => { XML_DB.g_lis_GV_I[6].nValue = 2; XML_DB.g_lis_GV_I[7].nValue = 2; });
		int rounds = XML_DB.g_lis_GV_I[1].nValue;
		game.Run("touch button11");
		Assert.NotNull(GameObject.Find("Bullet(Clone)_10"));
		Assert.Equal((rounds - 1).ToString(), Text("button11"));

		// The first launcher takes ground rockets only: the long-range ground one homes on the nearest tank.
		game.Run("tap button26", "tap button25");
		var missile = GameObject.Find("Bullet(Clone)_30");
		Assert.Equal(Tank(1).gameObject, missile.GetComponent<bullet>().g_obj_Target);
		Assert.Equal("1", Text("button26"));
		Assert.Equal("2", Text("button25"));

		// The brake holds the tank while the stick stays forward.
		game.Run("touch image96 10 0 1", "touch image9 2");
		var at = Tank(0).transform.position;
		game.Run("touch image9 20");
		Assert.Equal(at, Tank(0).transform.position);

		game.Run("tap image5", "tap button15", "frames 2");
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[6].nValue);
		Assert.Equal(rounds - 1, (int)XML_DB.g_lis_GV_I[1].nValue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_air_bomb_sends_a_plane_whose_bombs_hit_the_tank_ahead_and_the_tank_bomb_blows_up_a_tank_that_touches_it()
	{
		using var game = Battle(() => { XML_DB.g_lis_GV_I[71].nValue = 1; XML_DB.g_lis_GV_I[72].nValue = 1; });
		var enemy = Tank(1);
		int armor = enemy.g_nArmorDefend;
		game.Run("touch image41", "frames 1");
		Assert.Equal("0", Text("label16"));
		Assert.NotNull(GameObject.Find("APlane(Clone)"));
		game.Run("touch image41", "seconds 3");
		Assert.Equal(0, Tank(0).g_n_CS6_airbomb);
		// Level 0: bombs of 100.
		Assert.True(enemy == null || enemy.g_nArmorDefend <= armor - 100);

		game.Run("touch image42", "frames 1");
		Assert.Equal("0", Text("label18"));
		var other = Tank(2);
		armor = other.g_nArmorDefend;
		other.transform.position = GameObject.Find("ABomb(Clone)_150").transform.position;
		game.Run("frames 2");
		Assert.True(other == null || other.g_nArmorDefend == armor - 150);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// The bomb's explosion sound outlives the bomb.
		var boom = Engine.Prefab("items/ABomb").GetComponent<ABomb>().g_as_explo.clip;
		Assert.Contains(UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)), a => ((AudioSource)a).clip == boom && ((AudioSource)a).isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_draw_distance_setting_sets_the_cameras_far_clip()
	{
		using var game = Battle(() => { XML_DB.g_lis_GV_I[17].nValue = 1; XML_DB.g_lis_GV_I[7].nValue = 5; });
		Assert.Equal(800f, Camera.main.farClipPlane);
	}

	[Fact]
	public void The_result_picture_is_shared_the_profile_picture_shows_and_Rate_opens_the_store()
	{
		using var game = Battle();
		foreach (var t in Enemies()) UnityEngine.Object.Destroy(t.gameObject);
		game.Run("seconds 1");
		game.Run("tap button18", "frames 1");
		Assert.True(Widget("image34").enabled);
		Assert.Equal(200, ((Texture2D)((iGUI.iGUIImage)Widget("image34")).image).width);
		game.Run("tap button17");
		Assert.Contains("[open url] https://play.google.com/", game.Output.ToString());

		int shares = XML_DB.g_lis_GV_I[21].nValue;
		game.Run("tap button16", "seconds 12");
		Assert.True(Widget("image33").enabled);
		Assert.Equal("Post", Text("button16"));
		game.Run("tap button16", "seconds 1");
		Assert.Equal(shares + 1, (int)XML_DB.g_lis_GV_I[21].nValue);
		Assert.Empty(Engine.Errors);
	}
}
