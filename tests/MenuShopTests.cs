using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>The menu's tracks, garage, parts, paint, weapons, shops and rewards.</summary>
public class MenuShopTests
{
	/// <summary>A menu past its first-run popups (language, VIP offer, daily reward).</summary>
	static TestGame Shop()
	{
		var game = MenuTests.Menu();
		game.Run("frames 2", "tap button151", "frames 2", "tap button87");
		return game;
	}

	/// <summary>The interstitial reward through the free-coins page, and the name dialog after it closed.</summary>
	static void AdReward(TestGame game) =>
		game.Run("tap button34", "tap button83", "tap button71", "ad click 20", "frames 2", "tap button72", "seconds 3", "tap image188");

	[Fact]
	public void Arrows_the_slider_and_a_swipe_browse_the_tracks_of_the_chosen_mode()
	{
		using var game = Shop();
		game.Run("tap button98", "tap button12");
		Assert.True(Widget("container11").enabled && Widget("container12").enabled);
		Assert.Contains("( 3 )", Text("label21"));
		Assert.False(Widget("image104").enabled);

		game.Run("tap image109");
		Assert.Equal(1, GV(51));
		Assert.Contains("( 4 )", Text("label21"));
		Assert.True(Widget("image104").enabled);
		game.Run("swipe left");
		Assert.Equal(2, GV(51));
		Assert.False(Widget("image109").enabled);
		game.Run("slide intHorizontalSlider1 1");
		Assert.Equal(0, GV(51));
		game.Run("slide intHorizontalSlider1 7");
		Assert.Equal(2, GV(51));
		game.Run("slide intHorizontalSlider1 0");
		game.Run("swipe right");
		Assert.Equal(0, GV(51));

		game.Run("tap button15", "tap button13");
		Assert.Equal(2, GV(50));
		Assert.True(Widget("container13").enabled);
		Assert.False(Widget("container12").enabled);
		Assert.Equal("500M", Text("label31"));
	}

	[Fact]
	public void A_track_is_bought_after_the_one_before_it_and_an_ad_gated_one_after_the_ad()
	{
		using var game = Shop();
		game.Run("tap button98", "tap button12", "slide intHorizontalSlider1 3");
		Assert.True(Widget("button17").enabled);
		Assert.False(Widget("button68").enabled);
		game.Run("tap button17", "tap button143", "ad click 5", "frames 2");
		Assert.True(Widget("button17").enabled);
		game.Run("seconds 6", "tap button143", "ad click 20", "frames 2");
		Assert.False(Widget("button17").enabled);
		Assert.True(Widget("label16").enabled);
		Assert.False(Widget("button68").enabled);

		game.Run("tap image108");
		Assert.True(Widget("button68").enabled && !Widget("button68").passive);
		Assert.True(Widget("button69").passive);
		game.Run("tap button68", "tap image188");
		Assert.Equal(3000, GV(0));
		Assert.Equal(0, (int)XML_DB.lis_SceneData[1].nLock);
		Assert.True(Widget("button16").enabled);

		game.Run("tap image179");
		Assert.Equal(0, XML_DB.lis_SceneData[1].nTrial);
		game.Restart();
		game.ToMenu();
		Assert.Equal(0, (int)XML_DB.lis_SceneData[1].nLock);
		Assert.Equal(0, XML_DB.lis_SceneData[1].nTrial);
		Assert.Equal(1, XML_DB.g_lis_Scene[2].EnB);
	}

	[Fact]
	public void A_tank_is_bought_in_the_garage_selected_and_kept()
	{
		using var game = Shop();
		game.Run("tap button5", "tap image143");
		Assert.Equal("Ranger", Text("label47"));
		Assert.False(Widget("button30").enabled);
		Assert.True(Widget("button67").passive);
		game.Run("tap button66", "tap image188");
		Assert.Equal(2000, GV(0));
		Assert.Equal(0, (int)XML_DB.lis_CarData[1].nLock);
		Assert.True(Widget("button30").enabled);

		game.Run("swipe left");
		Assert.Equal("Warden", Text("label47"));
		Assert.True(Widget("button31").enabled);
		game.Run("tap button31", "tap button143", "ad click 20", "frames 2");
		Assert.True(Widget("button66").enabled && Widget("button66").passive);

		game.Run("slide intHorizontalSlider2 2", "tap button30");
		Assert.True(Widget("container2").enabled);
		game.Restart();
		game.ToMenu();
		game.Frames(15);
		Assert.Equal(1, GV(33));
		Assert.Equal(2, ((iGUI.iGUIIntHorizontalSlider)Widget("intHorizontalSlider2")).value);
	}

	[Fact]
	public void A_part_grade_is_bought_with_money_or_half_and_ADc_and_an_owned_grade_equipped()
	{
		using var game = Shop();
		game.Run("tap button5", "tap button74", "tap button91", "tap button101");
		Assert.Contains("14", Text("label153"));
		Assert.Contains("(+4 )", Text("label41"));
		game.Run("tap button103");
		var car = XML_DB.lis_CarData[0];
		Assert.Equal(1, car.nB_Barrel);
		Assert.Equal(1, car.nL_Barrel);
		Assert.Equal(4000, GV(0));
		Assert.Equal("Barrel attack: 14", Text("label41"));

		game.Run("tap button100");
		Assert.Equal("Equip", Text("button102"));
		game.Run("tap button102");
		Assert.Equal(0, car.nL_Barrel);
		Assert.Equal(1, car.nB_Barrel);

		game.Run("tap button96", "tap button101");
		Assert.True(Widget("button104").passive);
		AdReward(game);
		game.Run("tap button96", "tap button101");
		Assert.False(Widget("button104").passive);
		int money = GV(0);
		game.Run("tap button104");
		Assert.Equal(money - 500, GV(0));
		Assert.Equal(0, GV(22));
		Assert.Equal(1, car.nL_Engine);
		Assert.StartsWith("Speed: 66 km/h", Text("label215"));
	}

	[Fact]
	public void A_colour_is_previewed_and_bought_with_money_and_ADc()
	{
		using var game = Shop();
		AdReward(game);
		game.Run("tap button5", "tap button74", "tap button90", "tap image97");
		Assert.Equal(0, XML_DB.lis_CarData[0].nColor);
		int money = GV(0);
		game.Run("tap button95");
		Assert.Equal(2, XML_DB.lis_CarData[0].nColor);
		Assert.Equal(money - 3000, GV(0));
		Assert.Equal(2, GV(22));
		Assert.False(Widget("button95").enabled);
	}

	[Fact]
	public void Weapons_are_browsed_bought_and_equipped_and_the_model_follows()
	{
		using var game = Shop();
		game.Run("tap button5", "tap button99", "tap button113", "tap image235");
		var car = XML_DB.lis_CarData[0];
		game.Run("tap button127");
		Assert.Equal(1, car.nWD_L_Launcher);
		Assert.Equal(3500, GV(0));
		var launcher = GameObject.FindWithTag("CarModel0").GetComponentInChildren<Shoot_Missile>().transform;
		Assert.True(launcher.GetChild(1).gameObject.activeSelf);
		game.Run("tap image234", "tap button126");
		Assert.Equal(0, car.nWD_L_Launcher);

		AdReward(game);
		game.Run("tap button115", "tap image235");
		int money = GV(0);
		game.Run("tap button128");
		Assert.Equal(1, car.nWD_L_Gun);
		Assert.Equal(money - 500, GV(0));
		Assert.Equal(0, GV(22));
		Assert.True(XML_DB.WeaponDetail_Buy_Check(0, 2, 0, 1));

		// The server takes coins back while the next gun is on screen: the buy fails and the gun stays shown.
		game.Run("tap image235");
		XML_DB.g_lis_GV_I[0].nValue = 0;
		game.Run("tap button127");
		Assert.Equal(1, car.nWD_L_Gun);
		Assert.True(Widget("button127").enabled && Widget("image234").enabled);
	}

	[Fact]
	public void The_item_shop_sells_items_for_ADc_at_each_items_price()
	{
		using var game = Shop();
		game.Run("tap button4");
		Assert.StartsWith("2 ADc", Text("label84"));
		Assert.StartsWith("3 ADc", Text("label87"));
		game.Run("tap button51");
		Assert.False(Widget("button54").enabled);

		AdReward(game);
		game.Run("tap button4", "tap button51", "tap image94");
		Assert.True(Widget("button54").enabled);
		int airBombs = GV(71), tankBombs = GV(72);
		game.Run("tap button54");
		Assert.Equal(airBombs + 2, GV(71));
		Assert.Equal(1, GV(22));
		game.Run("tap button52", "tap button54");
		Assert.Equal(tankBombs, GV(72));
		Assert.Equal(1, GV(22));
		int kits = GV(70);
		game.Run("tap button50", "tap image93");
		Assert.True(Widget("button54").enabled);
		game.Run("tap button54");
		Assert.Equal(kits + 1, GV(70));
		Assert.Equal(0, GV(22));
	}

	[Fact]
	public void The_daily_reward_comes_once_a_day_keeps_its_streak_and_VIP_raises_it()
	{
		using var game = MenuTests.Menu();
		game.Run("frames 2");
		Assert.True(Widget("container17").enabled);
		game.Run("tap button151", "frames 2");
		Assert.True(Widget("container30").enabled);
		Assert.Equal(2, GV(70));
		Assert.Equal(1, GV(76));

		game.Restart();
		game.ToMenu();
		game.Run("seconds 7");
		Assert.False(Widget("container30").enabled);
		XML_DB.g_lis_GV_LG[1].lValue -= 86401;
		XML_DB.GV_Save();

		game.Restart();
		game.ToMenu();
		game.Run("seconds 7", "tap button150", "frames 1", "tap button151", "frames 2");
		Assert.True(Widget("container30").enabled);
		Assert.Equal(2, GV(76));
		Assert.Equal(2 + 6, GV(70));
		Assert.Equal(2 + 4, GV(71));
		Assert.Contains("VIP", Text("label141"));

		XML_DB.g_lis_GV_I[76].nValue = 5;
		game.Run("tap button87", "tap button88");
		Assert.Equal("+15 (VIP)", Text("label146"));
	}

	[Fact]
	public void Banner_clicks_and_shares_give_coins_and_pieces_trade_for_money()
	{
		using var game = Shop();
		AdReward(game);
		game.Run("ad click 12", "frames 2");
		Assert.Equal(6, GV(22));
		Assert.True(Widget("container19").enabled);
		game.Run("tap image188", "ad click 3", "frames 2");
		Assert.Equal(6, GV(22));
		Assert.True(Widget("container24").enabled);

		game.Run("tap button60", "tap button57", "frames 1");
		Assert.Equal(1, GV(23));
		game.Run("tap image188", "tap button85", "tap button75", "tap button75");
		Assert.Equal("1", Text("label132"));
		int money = GV(0);
		string shown = Text("label134");
		game.Run("tap button77");
		Assert.Equal(shown, (GV(0) - money).ToString("c0"));
		Assert.Equal(0, GV(23));
	}

	[Fact]
	public void The_coin_shop_opens_with_its_packs_unavailable()
	{
		using var game = Shop();
		game.Run("tap button5", "tap image143", "tap button32");
		Assert.True(Widget("container21").enabled);
		Assert.True(Widget("label125").enabled);
		Assert.True(Widget("button35").passive);
		game.Run("tap button40");
		Assert.False(Widget("container21").enabled);
	}
}
