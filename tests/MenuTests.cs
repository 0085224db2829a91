/*
 * Each test boots the game into a temporary save folder, drives it with command lines, and checks
 * the widgets, XML_DB's saved value lists and the engine flags. Menu gives the common start past
 * the language page, and the online tests use it too. Restart followed by ToMenu boots again over
 * the same folder, which is how the tests check what was saved.
 */
using UnityEngine;
using Xunit;
using static TestGame;

public class MenuTests
{
	/// <summary>A menu past its opening, the language already chosen.</summary>
	internal static TestGame Menu()
	{
		var game = new TestGame();
		game.ToMenu();
		// Four seconds reach the language page. Tapping image43 picks a language, button61
		// confirms it, and one more frame lets the page close.
		game.Run("seconds 4", "tap image43", "tap button61", "frames 1");
		return game;
	}

	[Fact]
	public void After_the_splash_the_menu_builds_its_screen_fades_the_opening_and_shows_the_main_page()
	{
		using var game = new TestGame();
		game.ToMenu();
		game.Run("frames 30");
		Assert.True(Widget("container1").enabled);
		Assert.Equal("Garage", Text("button5"));
		var launcher = GameObject.FindWithTag("CarModel0").GetComponentInChildren<Shoot_Missile>().transform;
		Assert.True(launcher.GetChild(0).gameObject.activeSelf);
		Assert.False(launcher.GetChild(1).gameObject.activeSelf);
		Assert.True(GameObject.FindWithTag("CarModel0").GetComponentInChildren<Renderer>().enabled);

		// Three more seconds finish the opening's fade: container1 goes off and the main page,
		// container2, comes on.
		game.Run("seconds 3");
		Assert.False(Widget("container1").enabled);
		Assert.True(Widget("container2").enabled);
		Assert.Contains("5,000", Text("label55"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void A_first_run_asks_for_a_language_and_the_choice_reloads_the_texts_and_is_kept()
	{
		using var game = new TestGame();
		game.ToMenu();
		game.Run("seconds 4");
		Assert.True(Widget("container25").enabled);

		game.Run("tap image44");
		// The texts reload as soon as a flag is tapped, before the choice is confirmed. The picked
		// flag goes to full opacity and the other is dimmed to 0.35.
		Assert.Equal("Гараж", Text("button5"));
		Assert.Equal(1f, Widget("image44").opacity);
		Assert.Equal(0.35f, Widget("image43").opacity);
		game.Run("tap button61", "frames 1");
		Assert.False(Widget("container25").enabled);

		// Restart keeps the save folder, so the second boot skips the language page and reads RUS
		// back.
		game.Restart();
		game.ToMenu();
		game.Run("seconds 4");
		Assert.False(Widget("container25").enabled);
		Assert.Equal("RUS", XML_DB.g_str_Lang);
		Assert.Equal("Гараж", Text("button5"));
	}

	[Fact]
	public void A_setting_button_cycles_its_value_shows_it_and_saves_it()
	{
		using var game = Menu();
		game.Run("tap button7");
		Assert.True(Widget("container7").enabled);
		var world = iGUICode_World.getInstance();
		Assert.True(world.bgmMusic.isPlaying);

		game.Run("tap button25");
		// Turning music off saves 0 in slot 14 and stops the world's background music at once.
		Assert.Equal(0, (int)XML_DB.g_lis_GV_I[14].nValue);
		Assert.Equal("Music: Off", Text("button25"));
		Assert.False(world.bgmMusic.isPlaying);

		game.Run("tap button22", "seconds 2", "tap button24");
		Assert.Equal("Sound: Off", Text("button22"));
		Assert.False(XML_DB.g_audio[0].isPlaying);
		Assert.Equal(1, (int)XML_DB.g_lis_GV_I[11].nValue);

		game.Run("tap button80", "tap button80", "tap button80");
		Assert.Equal(0, (int)XML_DB.g_lis_GV_I[17].nValue);

		game.Restart();
		game.ToMenu();
		Assert.Equal(0, (int)XML_DB.g_lis_GV_I[13].nValue);
		Assert.Equal(0, (int)XML_DB.g_lis_GV_I[14].nValue);
	}

	[Fact]
	public void Help_pages_open_and_close_and_quit_asks_before_ending_the_run()
	{
		using var game = Menu();
		game.Run("tap button8");
		Assert.True(Widget("container3").enabled);
		Assert.False(Widget("container2").enabled);
		game.Run("tap button19");
		Assert.False(Widget("container3").enabled);
		game.Run("tap button9", "tap button21");
		Assert.False(Widget("container5").enabled);
		Assert.True(Widget("container2").enabled);

		game.Run("tap button10");
		Assert.True(Widget("container26").enabled);
		// While the quit question is open, the main page stays enabled but passive. Tapping
		// button64 answers no and leaves the run going.
		Assert.True(Widget("container2").passive);
		game.Run("tap button64");
		Assert.False(Widget("container26").enabled);
		Assert.False(Engine.QuitRequested);

		game.Run("tap button10", "tap button63");
		Assert.True(Engine.QuitRequested);
		Assert.False(game.Commands.Run("frames 1"));
	}

	[Fact]
	public void An_interstitial_left_for_long_enough_gives_the_ad_reward()
	{
		using var game = Menu();
		int money = XML_DB.g_lis_GV_I[0].nValue, adc = XML_DB.g_lis_BaseValue_I[10].nValue;
		// Tapping button71 followed by "ad click 20" leaves the ad long enough to earn the reward.
		// Slot 22 takes base value 10, money in slot 0 grows by base value 11, and the leave
		// counter goes back to 0. A second ad left for only 5 earns nothing, so slot 22 keeps its
		// value.
		game.Run("tap button71", "ad click 20", "frames 2");
		Assert.Equal(adc, (int)XML_DB.g_lis_GV_I[22].nValue);
		Assert.Equal(money + XML_DB.g_lis_BaseValue_I[11].nValue, (int)XML_DB.g_lis_GV_I[0].nValue);
		Assert.Equal(0, cdo_adv_work.g_n_InterLeaveApp);

		game.Run("tap button71", "ad click 5", "frames 2");
		Assert.Equal(adc, (int)XML_DB.g_lis_GV_I[22].nValue);
	}
}
