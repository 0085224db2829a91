using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class BattleTests
{
	/// <summary>A battle of the first track in the mode of the menu's mode button, started from the menu with Fight, past
	/// its opening. The enemy tanks stand still unless live.</summary>
	internal static TestGame Battle(Action beforeFight = null, string mode = "button12", bool live = false)
	{
		var game = new TestGame();
		game.ToMenu();
		game.Run("seconds 4", "tap image43", "tap button61", "frames 1");
		beforeFight?.Invoke();
		game.Run("tap button98", "tap " + mode, "tap button16", "tap button29");
		for (int i = 0; i < 100; i++)
		{
			game.Frames(1);
			foreach (Tank_AI t in UnityEngine.Object.FindObjectsOfType(typeof(Tank_AI)))
				if (!live && !t.g_bPLayerControl) t.g_b_AllowRun = false;
		}
		return game;
	}

	/// <summary>The tank of a spawn slot (0 is the player's).</summary>
	internal static Tank_AI Tank(int slot) =>
		UnityEngine.Object.FindObjectsOfType(typeof(Tank_AI)).Cast<Tank_AI>().FirstOrDefault(t => t.name.Contains("_ID" + slot + "_"));

	[Fact]
	public void Fight_loads_the_track_with_the_selected_tank_its_parts_and_items_and_the_HUD_shows_them()
	{
		using var game = Battle(() =>
		{
			XML_DB.g_lis_GV_I[33].nValue = 1;
			XML_DB.lis_CarData[1].nL_Barrel = 2;
			XML_DB.g_lis_GV_I[70].nValue = 2;
		});
		Assert.Equal("Battle0", Application.loadedLevelName);
		Assert.Equal(4, UnityEngine.Object.FindObjectsOfType(typeof(Tank_AI)).Length);
		var player = Tank(0);
		Assert.Equal("Tank_1(Clone)_ID0_Player", player.name);
		Assert.Equal(2, player.g_n_CS0_Barrel);
		// Barrel 2 (18_4), turret 1 (11_5), armor 1 (28_0), engine 1 (46_0), tracks 1 (22_3) on the tank's 150.
		Assert.Equal(18 + 11 + 3, player.g_PP_nAttack);
		Assert.Equal(150 + 4 + 5 + 28, player.g_PP_nDefend);
		Assert.Equal(player.g_PP_nDefend, player.g_nArmorDefend);
		Assert.Equal(46 + 22, player.g_PP_nSpeed);

		Assert.Equal(1000f, ((iGUI.iGUIProgressBar)Widget("progressBar1")).value);
		Assert.False(Widget("progressBar2").enabled);
		Assert.Equal("2", Text("label17"));
		Assert.Matches("^2:5[78]$", Text("label3"));
		Assert.Equal("Destroy the tanks\n [ 3 ] ", Text("label1"));
		// The minimap: the player at the map's middle, the tank at Pos1 (z 60) below it.
		Rect map = Widget("image4").rect, me = Widget("image15").rect, enemy = Widget("image16").rect;
		Assert.Equal(map.center.x, me.center.x, 2);
		Assert.Equal(map.center.y, me.center.y, 2);
		Assert.Equal(map.center.y + 60 * map.height / 500, enemy.center.y, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Restart_in_the_pause_menu_loads_the_same_tracks_battle_again()
	{
		using var game = Battle(() =>
		{
			XML_DB.lis_SceneData[1].nLock = 0;
			XML_DB.g_lis_GV_I[51].nValue = 1;
		});
		Assert.Equal("Battle1", Application.loadedLevelName);
		var first = Tank(0);
		game.Run("tap image5", "tap button14", "seconds 2");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("Battle1", Application.loadedLevelName);
		Assert.True(first == null);
		Assert.NotNull(Tank(0));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_pads_drive_and_turn_the_turret_the_fire_button_fires_and_the_view_and_zoom_change()
	{
		using var game = Battle();
		var player = Tank(0);
		var camera = Camera.main;
		// The aim marker shows the tank at Pos1, straight ahead, while auto-aim is on.
		Assert.True(Widget("image57").enabled);
		game.Run("touch image58", "frames 1");
		Assert.False(player.g_b_Allow_AutoAim);
		Assert.False(Widget("image57").enabled);
		game.Run("touch image58", "frames 1");
		Assert.True(Widget("image57").enabled);

		game.Run("touch image96 50 0 0.5");
		// Half stick at 60 km/h for one second.
		Assert.Equal(60 / 3.6f / 2, player.transform.position.z, 0);
		game.Run("touch image96 25 0.5 0");
		Assert.Equal(15, player.transform.eulerAngles.y, 0);

		game.Run("touch button10");
		Assert.NotNull(GameObject.Find("Bullet(Clone)_20"));
		Assert.True(Widget("progressBar2").enabled);
		game.Run("touch button10");
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(bullet)));

		// The turret turns right off the target (the tank at Pos1), and the aim marker goes.
		game.Run("touch image3 50 0.5 0");
		Assert.Equal(30, player.g_obj_Turret.transform.localEulerAngles.y, 0);
		Assert.False(Widget("image57").enabled);
		game.Run("touch image3 5 0 0.5");
		Assert.True(player.g_obj_Cannon.transform.localEulerAngles.x > 300);

		game.Run("touch button24", "frames 2");
		Assert.Equal(1, player.g_n_ViewMode);
		Assert.Equal(25f, camera.fieldOfView);
		Assert.Equal(player.g_tr_FirePoint.position, camera.transform.position);
		game.Run("touch button13 10", "frames 2");
		Assert.Equal(35f, camera.fieldOfView);
		game.Run("touch button24", "frames 2");
		Assert.Equal(45f, camera.fieldOfView);
		Assert.True(Widget("image58").enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Shells_lower_a_tanks_armor_destroy_it_with_an_explosion_at_zero_and_break_trees()
	{
		using var game = Battle();
		var player = Tank(0);
		var enemy = Tank(1);
		int armor = enemy.g_nArmorDefend;

		// Turned 10 degrees off the tank at Pos1, 60 ahead: auto-aim still finds it and the shell homes on it.
		game.Run("touch image3 17 0.5 0", "touch button10", "seconds 1");
		Assert.Equal(armor - player.g_PP_nAttack, enemy.g_nArmorDefend);
		Assert.NotNull(GameObject.Find("Hit(Clone)"));
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(bullet)));

		enemy.g_nArmorDefend = 5;
		game.Run("seconds 2", "touch button10", "seconds 1");
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.False(Widget("image16").enabled);

		// A shell fired to the right (the turret turned 90 degrees) breaks the tree at x 20.
		var tree = GameObject.Find("Tree0");
		game.Run("seconds 2", "touch image3 133 0.5 0", "touch button10", "seconds 1");
		Assert.True(tree == null);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void The_health_item_gives_back_armor_and_is_spent_once_per_cooldown_and_only_when_there_is_one()
	{
		using var game = Battle(() => XML_DB.g_lis_GV_I[70].nValue = 2);
		var player = Tank(0);
		game.Run("touch image56", "frames 1");
		Assert.Equal(2, player.g_n_CS5_health);

		player.g_nArmorDefend = 20;
		game.Run("touch image56", "frames 1");
		// Level 0 gives back 20 % of 126.
		Assert.Equal(20 + 25, player.g_nArmorDefend);
		Assert.Equal(1, player.g_n_CS5_health);
		Assert.Equal("1", Text("label17"));
		game.Run("touch image56", "frames 1");
		Assert.Equal(45, player.g_nArmorDefend);

		game.Run("seconds 3", "touch image56", "seconds 3", "touch image56");
		Assert.Equal(70, player.g_nArmorDefend);
		Assert.Equal(0, player.g_n_CS5_health);
		Assert.Empty(Engine.Errors);
	}
}
