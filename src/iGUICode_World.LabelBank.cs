/*
 * Holds part of a Unity UI behaviour that keeps screen state in fields, resets saved game
 * progress, gathers its labels, buttons and containers into lists, and prices and sells a paint
 * colour for the selected car. Progress and prices live in the static XML_DB lists, which these
 * methods read and change in place. DataReset and Car_Color_Action both end by calling
 * Update_Label_money_now, so the money shown follows any change they make. The positions of
 * controls in the three lists depend on the exact order in which Add_Label_To_Bank appends them.
 */
using UnityEngine;
using System;

using CodeStage.AntiCheat.ObscuredTypes;

using GoogleMobileAds.Api;

public partial class iGUICode_World : MonoBehaviour
{
	private float g_f_Container39_Rotation = -45;
	private bool g_b_Internet = true;
	/// <summary>
	/// Colour chosen on the car screen. Car_Color_Action stores it on the selected car when a
	/// purchase goes through, and -1 is the same value DataReset writes into every car's nColor.
	/// </summary>
	private int g_n_Cur_Sel_Car_Color = -1;
	private bool g_b_DailyRewardFirstTime = true;
	private int g_n_InterAd_Mode = -1;
	private string g_s_InstallVersion = "0.0.0";
	private string g_lang_table_name = "Language_world_";
	private int g_n_Car_Detail_Sel = -1;
	/// <summary>
	/// Purchase quantity, starting at one item.
	/// </summary>
	private int g_nBuy_Qty = 1;
	private bool g_bCheck_FBNew = true;
	private int g_n_Rank_Input_Type = -1;
	private bool g_bReqGameInit = true;
	private bool g_b_InitReq = true;
	private string g_str_last_page = string.Empty;
	public string g_str_Lang = "ENG";

	public string g_str_OnlineRoom_Header = "WWT2";

	// Android
	public string g_str_0_ver_platform_google		= "1.1.5";

	// IOS
	public string g_str_2_ver_platform_ios			= "1.1.5";

	// Amazon
	public string g_str_4_ver_platform_amazon		= "1.1.5";


	/// <summary>
	/// These ObscuredString fields from the anti-cheat library keep their text encoded in memory
	/// instead of as plain strings. Here every one starts empty.
	/// </summary>
	private ObscuredString g_PostScoreT3Url		= string.Empty;
	private ObscuredString g_PostOtherT3Url		= string.Empty;
	private ObscuredString g_PostAddCoinsUrl	= string.Empty;
	private ObscuredString g_PostPurchased		= string.Empty;
	private ObscuredString g_PostIndivUrl		= string.Empty;
	private ObscuredString g_PostGameInitUrl	= string.Empty;
	private ObscuredString g_PostText			= string.Empty;
	private ObscuredString g_GetIndvDailyTotalUrl		= string.Empty;
	private ObscuredString g_PostDeviceFileUDID_Url_T2	= string.Empty;

	/// <summary>
	/// Starting count for rank lists.
	/// </summary>
	private int g_n_RankLimit = 10;

	private string g_str_AddCoins_PrevMenu = string.Empty;

	/// <summary>
	/// Reads the saved UID entry and returns early when it is above zero.
	/// </summary>
	void Register_UID()
	{
		if ((int) XML_DB.g_lis_GV_I [(int)GV_I.UID].nValue > 0)
		{
			return;
		}
	}

	string g_str_facebook_0 = "http://www.WellaDor.example";
	string g_str_facebook_1 = "Armored Car HD (Racing Game)";
	string g_str_facebook_2 = "https://www.wellador.example/logoacarhd2.jpg";
	string g_str_facebook_3 = "The best battle racing game in the world.";

	private float g_f_Open_FadeOutRate = 2f;

	private string g_str_Version_Status = "normal";

	public static string screenshotFilename = "Screenshot.png";

	public static string g_str_PlatformType = "google";

	public static string g_str_PlatformVer = string.Empty;


	/// <summary>
	/// Puts every scene and car back to its first state, clears a fixed set of global integer
	/// values, and then refreshes the money label. It does not call XML_DB.GV_Save itself, so the
	/// reset stays in memory until something saves it.
	/// </summary>
	private void DataReset()
	{
		// Every scene is locked with rank 4 and trial 1. The unlock below only works because it
		// runs after this loop.
		for (int j = 0; j < XML_DB.lis_SceneData.Count; j++)
		{
			XML_DB.lis_SceneData [j].nRank = 4;
			XML_DB.lis_SceneData [j].nLock = 1;
			XML_DB.lis_SceneData [j].nTrial = 1;
		}

		// Unlocks only the first scene after the loop has locked them all. If lis_SceneData is
		// empty, this index throws ArgumentOutOfRangeException.
		XML_DB.lis_SceneData [0].nLock = 0;

		// Each car loses its lock, trial, colour, level, bought and selected values, including
		// every weapon entry. Colour -1 is the same value g_n_Cur_Sel_Car_Color starts with.
		for (int j = 0; j < XML_DB.lis_CarData.Count; j++)
		{
			XML_DB.lis_CarData [j].nLock = 1;
			XML_DB.lis_CarData [j].nTrial = 1;
			XML_DB.lis_CarData [j].nColor = -1;

			XML_DB.lis_CarData [j].nL_Engine = 0;
			XML_DB.lis_CarData [j].nL_Barrel = 0;
			XML_DB.lis_CarData [j].nL_Turret = 0;
			XML_DB.lis_CarData [j].nL_Armor = 0;
			XML_DB.lis_CarData [j].nL_Engine = 0;
			XML_DB.lis_CarData [j].nL_Tracks = 0;

			XML_DB.lis_CarData [j].nB_Barrel = 0;
			XML_DB.lis_CarData [j].nB_Turret = 0;
			XML_DB.lis_CarData [j].nB_Armor = 0;
			XML_DB.lis_CarData [j].nB_Engine = 0;
			XML_DB.lis_CarData [j].nB_Tracks = 0;

			XML_DB.lis_CarData [j].nSel_Barrel = 0;
			XML_DB.lis_CarData [j].nSel_Turret = 0;
			XML_DB.lis_CarData [j].nSel_Armor = 0;
			XML_DB.lis_CarData [j].nSel_Engine = 0;
			XML_DB.lis_CarData [j].nSel_Tracks = 0;

			XML_DB.lis_CarData [j].nWD_L_Launcher = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_SRKM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_SRKM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_LRKM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_LRKM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_AntiM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_L_Rocket_AntiM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_L_Gun = 0;
			XML_DB.lis_CarData [j].nWD_L_Mine = 0;

			XML_DB.lis_CarData [j].nWD_Sel_Launcher = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_SRKM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_SRKM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_LRKM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_LRKM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_AntiM_Ground = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Rocket_AntiM_Sky = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Gun = 0;
			XML_DB.lis_CarData [j].nWD_Sel_Mine = 0;
		}

		// Like the scenes, only car 0 comes out unlocked, and an empty lis_CarData throws here.
		XML_DB.lis_CarData [0].nLock = 0;

		// Entries are cleared by raw index, and a few by enum name. These numbers have to match
		// how g_lis_GV_I is laid out, because a wrong index clears some other value without any
		// error.
		XML_DB.g_lis_GV_I [70].nValue = 0;
		XML_DB.g_lis_GV_I [71].nValue = 0;
		XML_DB.g_lis_GV_I [72].nValue = 0;
		XML_DB.g_lis_GV_I [1].nValue = 0;
		XML_DB.g_lis_GV_I [2].nValue = 0;
		XML_DB.g_lis_GV_I [3].nValue = 0;
		XML_DB.g_lis_GV_I [4].nValue = 0;
		XML_DB.g_lis_GV_I [(int)eGV_I.Money].nValue = 0;
		XML_DB.g_lis_GV_I [23].nValue = 0;
		XML_DB.g_lis_GV_I [(int)eGV_I.Monster_Crush].nValue = 0;

		XML_DB.g_lis_GV_I [(int)GV_I.AdvSum].nValue = 0;
		XML_DB.g_lis_GV_I [(int)GV_I.FBSum].nValue = 0;
		XML_DB.g_lis_GV_I [18].nValue = 0;
		XML_DB.g_lis_GV_I [19].nValue = 0;
		XML_DB.g_lis_GV_I [26].nValue = 0;

		XML_DB.g_lis_GV_I [27].nValue = 0;
		XML_DB.g_lis_GV_I [28].nValue = 0;
		XML_DB.g_lis_GV_I [29].nValue = 0;
		XML_DB.g_lis_GV_I [30].nValue = 0;
		XML_DB.g_lis_GV_I [31].nValue = 0;

		// Redraws the money label so the zeroed balance shows at once.
		Update_Label_money_now ();
	}

	/// <summary>
	/// Builds a fixed escaped purchase string, strips characters from it, splits it and prints
	/// every token to the log.
	/// </summary>
	void test()
	{
		string test = "{\\\"json\\\":\\\"{\\\\\\\"orderId\\\\\\\":\\\\\\\"ORDER_ID_PLACEHOLDER\\\\\\\",\\\\\\\"packageName\\\\\\\":\\\\\\\"com.wellador.armoredcar\\\\\\\",\\\\\\\"productId\\\\\\\":\\\\\\\"com.wellador.armoredcar.coins50k\\\\\\\",\\\\\\\"purchaseTime\\\\\\\":1393900578698,\\\\\\\"purchaseState\\\\\\\":0,\\\\\\\"purchaseToken\\\\\\\":\\\\\\\"PURCHASE_TOKEN_PLACEHOLDER\\\\\\\"}\\\",\\\"signature\\\":\\\"SIGNATURE_PLACEHOLDER\\\"}";
		// Only opening braces are removed, so tokens that end an object still carry a closing
		// brace.
		test = test.Replace ("{", string.Empty);
		test = test.Replace ("\\", string.Empty);
		test = test.Replace ("\"", string.Empty);
		test = test.Replace ("\n", string.Empty);
		test = test.Replace ("\t", string.Empty);
		// Splitting on both ':' and ',' turns keys and values into alternating tokens, so a value
		// sits at the index just after its key.
		string[] str = test.Split (':', ',');

		print ("==========");
		print (test);
		print ("++++++++++");
		for (int i = 0; i < str.Length; i++)
		{
			print (str [i]);
		}
		print ("==========");

	}

	/// <summary>
	/// Appends the scene's labels, buttons and containers to the three shared lists, in this fixed
	/// order. Code that reaches a control by list index relies on this order, and calling the
	/// method twice adds every control a second time because Add does not check for duplicates.
	/// </summary>
	private void Add_Label_To_Bank() 
	{
		g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		g_lis_igui_lbl.Add(label18);
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label20);
		g_lis_igui_lbl.Add(label21);
		g_lis_igui_lbl.Add(label22);
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		g_lis_igui_lbl.Add(label26);
		g_lis_igui_lbl.Add(label27);
		g_lis_igui_lbl.Add(label28);
		g_lis_igui_lbl.Add(label29);
		g_lis_igui_lbl.Add(label30);
		g_lis_igui_lbl.Add(label31);
		g_lis_igui_lbl.Add(label32);
		g_lis_igui_lbl.Add(label33);
		g_lis_igui_lbl.Add(label34);
		g_lis_igui_lbl.Add(label35);
		g_lis_igui_lbl.Add(label36);
		g_lis_igui_lbl.Add(label37);
		g_lis_igui_lbl.Add(label38);
		g_lis_igui_lbl.Add(label39);
		g_lis_igui_lbl.Add(label40);
		g_lis_igui_lbl.Add(label41);
		g_lis_igui_lbl.Add(label42);
		g_lis_igui_lbl.Add(label43);
		g_lis_igui_lbl.Add(label44);
		g_lis_igui_lbl.Add(label45);
		g_lis_igui_lbl.Add(label46);
		g_lis_igui_lbl.Add(label47);
		g_lis_igui_lbl.Add(label48);
		g_lis_igui_lbl.Add(label49);
		g_lis_igui_lbl.Add(label50);
		g_lis_igui_lbl.Add(label51);
		g_lis_igui_lbl.Add(label52);
		g_lis_igui_lbl.Add(label53);
		g_lis_igui_lbl.Add(label54);
		g_lis_igui_lbl.Add(label55);
		g_lis_igui_lbl.Add(label56);
		g_lis_igui_lbl.Add(label57);
		g_lis_igui_lbl.Add(label58);
		g_lis_igui_lbl.Add(label59);
		g_lis_igui_lbl.Add(label60);
		g_lis_igui_lbl.Add(label61);
		g_lis_igui_lbl.Add(label62);
		g_lis_igui_lbl.Add(label63);
		g_lis_igui_lbl.Add(label64);
		g_lis_igui_lbl.Add(label65);
		g_lis_igui_lbl.Add(label66);
		g_lis_igui_lbl.Add(label67);
		g_lis_igui_lbl.Add(label68);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label70);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label73);
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label76);
		g_lis_igui_lbl.Add(label77);
		g_lis_igui_lbl.Add(label78);
		g_lis_igui_lbl.Add(label79);
		g_lis_igui_lbl.Add(label80);
		g_lis_igui_lbl.Add(label81);
		g_lis_igui_lbl.Add(label82);
		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		g_lis_igui_lbl.Add(label85);
		g_lis_igui_lbl.Add(label86);
		g_lis_igui_lbl.Add(label87);
		g_lis_igui_lbl.Add(label88);
		g_lis_igui_lbl.Add(label89);
		g_lis_igui_lbl.Add(label90);
		g_lis_igui_lbl.Add(label91);
		g_lis_igui_lbl.Add(label92);
		g_lis_igui_lbl.Add(label93);
		g_lis_igui_lbl.Add(label94);
		g_lis_igui_lbl.Add(label95);
		g_lis_igui_lbl.Add(label96);
		g_lis_igui_lbl.Add(label97);
		g_lis_igui_lbl.Add(label98);
		g_lis_igui_lbl.Add(label99);
		g_lis_igui_lbl.Add(label100);
		g_lis_igui_lbl.Add(label101);
		g_lis_igui_lbl.Add(label102);
		g_lis_igui_lbl.Add(label103);
		g_lis_igui_lbl.Add(label104);
		g_lis_igui_lbl.Add(label105);
		g_lis_igui_lbl.Add(label106);
		g_lis_igui_lbl.Add(label107);
		g_lis_igui_lbl.Add(label108);
		g_lis_igui_lbl.Add(label109);
		g_lis_igui_lbl.Add(label110);
		g_lis_igui_lbl.Add(label111);
		g_lis_igui_lbl.Add(label112);
		g_lis_igui_lbl.Add(label113);
		g_lis_igui_lbl.Add(label114);
		g_lis_igui_lbl.Add(label115);
		g_lis_igui_lbl.Add(label116);
		g_lis_igui_lbl.Add(label117);
		g_lis_igui_lbl.Add(label118);
		g_lis_igui_lbl.Add(label119);
		g_lis_igui_lbl.Add(label120);
		g_lis_igui_lbl.Add(label121);
		g_lis_igui_lbl.Add(label122);
		g_lis_igui_lbl.Add(label123);
		g_lis_igui_lbl.Add(label124);
		g_lis_igui_lbl.Add(label125);
		g_lis_igui_lbl.Add(label126);
		g_lis_igui_lbl.Add(label127);
		g_lis_igui_lbl.Add(label128);
		g_lis_igui_lbl.Add(label129);
		g_lis_igui_lbl.Add(label130);
		g_lis_igui_lbl.Add(label131);
		g_lis_igui_lbl.Add(label132);
		g_lis_igui_lbl.Add(label133);
		g_lis_igui_lbl.Add(label134);
		g_lis_igui_lbl.Add(label135);
		g_lis_igui_lbl.Add(label136);
		g_lis_igui_lbl.Add(label137);
		g_lis_igui_lbl.Add(label138);
		g_lis_igui_lbl.Add(label139);
		g_lis_igui_lbl.Add(label140);
		g_lis_igui_lbl.Add(label141);
		g_lis_igui_lbl.Add(label142);
		g_lis_igui_lbl.Add(label143);
		g_lis_igui_lbl.Add(label144);
		g_lis_igui_lbl.Add(label145);
		// Numbering skips here, so list index and label number no longer differ by one. label1 to
		// label145 fill indices 0 to 144, label149 lands at 145 and label153 at 146. Inserting or
		// removing a line moves every entry after it.
		g_lis_igui_lbl.Add(label149);
		g_lis_igui_lbl.Add(label153);
		g_lis_igui_lbl.Add(label154);
		g_lis_igui_lbl.Add(label155);
		g_lis_igui_lbl.Add(label156);
		g_lis_igui_lbl.Add(label157);
		g_lis_igui_lbl.Add(label158);
		g_lis_igui_lbl.Add(label159);
		g_lis_igui_lbl.Add(label160);
		g_lis_igui_lbl.Add(label161);
		g_lis_igui_lbl.Add(label162);
		g_lis_igui_lbl.Add(label163);
		g_lis_igui_lbl.Add(label164);
		g_lis_igui_lbl.Add(label165);
		g_lis_igui_lbl.Add(label166);
		g_lis_igui_lbl.Add(label167);
		g_lis_igui_lbl.Add(label168);
		g_lis_igui_lbl.Add(label169);
		g_lis_igui_lbl.Add(label170);
		g_lis_igui_lbl.Add(label171);
		g_lis_igui_lbl.Add(label172);
		g_lis_igui_lbl.Add(label178);
		g_lis_igui_lbl.Add(label179);
		g_lis_igui_lbl.Add(label180);
		g_lis_igui_lbl.Add(label181);
		g_lis_igui_lbl.Add(label182);
		g_lis_igui_lbl.Add(label183);
		g_lis_igui_lbl.Add(label214);
		g_lis_igui_lbl.Add(label215);
		g_lis_igui_lbl.Add(label216);
		g_lis_igui_lbl.Add(label217);
		g_lis_igui_lbl.Add(label218);
		g_lis_igui_lbl.Add(label219);
		g_lis_igui_lbl.Add(label220);
		g_lis_igui_lbl.Add(label221);
		g_lis_igui_lbl.Add(label222);
		g_lis_igui_lbl.Add(label225);

		g_lis_igui_btn.Add(button1);
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);
		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);
		g_lis_igui_btn.Add(button19);
		g_lis_igui_btn.Add(button20);
		g_lis_igui_btn.Add(button21);
		g_lis_igui_btn.Add(button22);
		g_lis_igui_btn.Add(button23);
		g_lis_igui_btn.Add(button24);
		g_lis_igui_btn.Add(button25);
		g_lis_igui_btn.Add(button26);
		g_lis_igui_btn.Add(button27);
		g_lis_igui_btn.Add(button28);
		g_lis_igui_btn.Add(button29);
		g_lis_igui_btn.Add(button30);
		g_lis_igui_btn.Add(button31);
		g_lis_igui_btn.Add(button32);
		g_lis_igui_btn.Add(button33);
		g_lis_igui_btn.Add(button34);
		g_lis_igui_btn.Add(button35);
		g_lis_igui_btn.Add(button36);
		g_lis_igui_btn.Add(button37);
		g_lis_igui_btn.Add(button38);
		g_lis_igui_btn.Add(button39);
		g_lis_igui_btn.Add(button40);
		g_lis_igui_btn.Add(button41);
		g_lis_igui_btn.Add(button42);
		g_lis_igui_btn.Add(button43);
		g_lis_igui_btn.Add(button44);
		g_lis_igui_btn.Add(button45);
		g_lis_igui_btn.Add(button46);
		// Buttons 47 to 49 are not added, so button50 sits at index 46 and not 49.
		g_lis_igui_btn.Add(button50);
		g_lis_igui_btn.Add(button51);
		g_lis_igui_btn.Add(button52);
		g_lis_igui_btn.Add(button53);
		g_lis_igui_btn.Add(button54);
		g_lis_igui_btn.Add(button55);
		g_lis_igui_btn.Add(button56);
		g_lis_igui_btn.Add(button57);
		g_lis_igui_btn.Add(button58);
		g_lis_igui_btn.Add(button59);
		g_lis_igui_btn.Add(button60);
		g_lis_igui_btn.Add(button61);
		g_lis_igui_btn.Add(button62);
		g_lis_igui_btn.Add(button63);
		g_lis_igui_btn.Add(button64);
		g_lis_igui_btn.Add(button65);
		g_lis_igui_btn.Add(button66);
		g_lis_igui_btn.Add(button67);
		g_lis_igui_btn.Add(button68);
		g_lis_igui_btn.Add(button69);
		g_lis_igui_btn.Add(button70);
		g_lis_igui_btn.Add(button71);
		g_lis_igui_btn.Add(button72);
		g_lis_igui_btn.Add(button73);
		g_lis_igui_btn.Add(button74);
		g_lis_igui_btn.Add(button75);
		g_lis_igui_btn.Add(button76);
		g_lis_igui_btn.Add(button77);
		g_lis_igui_btn.Add(button78);
		g_lis_igui_btn.Add(button79);
		g_lis_igui_btn.Add(button80);
		g_lis_igui_btn.Add(button81);
		g_lis_igui_btn.Add(button82);
		g_lis_igui_btn.Add(button83);
		g_lis_igui_btn.Add(button84);
		g_lis_igui_btn.Add(button85);
		g_lis_igui_btn.Add(button86);
		g_lis_igui_btn.Add(button87);
		g_lis_igui_btn.Add(button88);
		g_lis_igui_btn.Add(button89);
		g_lis_igui_btn.Add(button90);
		g_lis_igui_btn.Add(button91);
		g_lis_igui_btn.Add(button92);
		g_lis_igui_btn.Add(button93);
		g_lis_igui_btn.Add(button94);
		g_lis_igui_btn.Add(button95);
		g_lis_igui_btn.Add(button96);
		g_lis_igui_btn.Add(button97);
		g_lis_igui_btn.Add(button98);
		g_lis_igui_btn.Add(button99);
		g_lis_igui_btn.Add(button103);
		g_lis_igui_btn.Add(button104);
		g_lis_igui_btn.Add(button112);
		g_lis_igui_btn.Add(button113);
		g_lis_igui_btn.Add(button114);
		g_lis_igui_btn.Add(button115);
		g_lis_igui_btn.Add(button116);
		g_lis_igui_btn.Add(button117);
		g_lis_igui_btn.Add(button118);
		g_lis_igui_btn.Add(button119);
		g_lis_igui_btn.Add(button120);
		g_lis_igui_btn.Add(button121);
		g_lis_igui_btn.Add(button122);
		g_lis_igui_btn.Add(button123);
		g_lis_igui_btn.Add(button124);
		g_lis_igui_btn.Add(button125);
		g_lis_igui_btn.Add(button126);
		g_lis_igui_btn.Add(button127);
		g_lis_igui_btn.Add(button128);
		g_lis_igui_btn.Add(button129);
		g_lis_igui_btn.Add(button130);
		g_lis_igui_btn.Add(button131);
		g_lis_igui_btn.Add(button132);
		g_lis_igui_btn.Add(button133);
		g_lis_igui_btn.Add(button138);
		g_lis_igui_btn.Add(button139);
		g_lis_igui_btn.Add(button140);
		g_lis_igui_btn.Add(button141);
		g_lis_igui_btn.Add(button142);
		g_lis_igui_btn.Add(button143);
		g_lis_igui_btn.Add(button144);
		g_lis_igui_btn.Add(button146);
		g_lis_igui_btn.Add(button148);
		g_lis_igui_btn.Add(button149);
		g_lis_igui_btn.Add(button150);
		g_lis_igui_btn.Add(button151);

		g_lis_igui_Container.Add(container1);
		g_lis_igui_Container.Add(container2);
		g_lis_igui_Container.Add(container3);
		g_lis_igui_Container.Add(container4);
		g_lis_igui_Container.Add(container5);
		g_lis_igui_Container.Add(container6);
		g_lis_igui_Container.Add(container7);
		g_lis_igui_Container.Add(container8);
		g_lis_igui_Container.Add(container9);
		g_lis_igui_Container.Add(container10);
		g_lis_igui_Container.Add(container11);
		g_lis_igui_Container.Add(container12);
		g_lis_igui_Container.Add(container13);
		g_lis_igui_Container.Add(container14);
		g_lis_igui_Container.Add(container15);
		g_lis_igui_Container.Add(container16);
		g_lis_igui_Container.Add(container17);
		g_lis_igui_Container.Add(container18);
		g_lis_igui_Container.Add(container19);
		g_lis_igui_Container.Add(container20);
		g_lis_igui_Container.Add(container21);
		g_lis_igui_Container.Add(container22);
		g_lis_igui_Container.Add(container23);
		g_lis_igui_Container.Add(container24);
		g_lis_igui_Container.Add(container25);
		g_lis_igui_Container.Add(container26);
		g_lis_igui_Container.Add(container27);
		g_lis_igui_Container.Add(container28);
		g_lis_igui_Container.Add(container29);
		g_lis_igui_Container.Add(container30);
		g_lis_igui_Container.Add(container31);
		g_lis_igui_Container.Add(container32);
		g_lis_igui_Container.Add(container33);
		// container34 is skipped, so container35 takes index 33.
		g_lis_igui_Container.Add(container35);
		g_lis_igui_Container.Add(container36);
	}

	/// <summary>
	/// Handles the colour purchase button of the selected car. Action 0 only refreshes its caption
	/// and whether it can be pressed. Action 1 tries to buy g_n_Cur_Sel_Car_Color. Any other value
	/// does nothing.
	/// </summary>
	private void Car_Color_Action(int _Act)
	{
		if (_Act == 0)
		{
			// The button's base caption comes from the item text table, and the price line is
			// added under it.
			string tmp = XML_Get_ITEM_Text ("button95", 0);

			// The price string has the form money_monster, split on '_'. For example "5000_5"
			// gives a money cost of 5000 and a monster cost of 5. If there is no '_', strCost[1]
			// throws IndexOutOfRangeException, and a part that is not a number makes int.Parse
			// throw FormatException.
			string[] strCost = XML_DB.g_lis_Car [(int)XML_DB.g_lis_GV_I [(int)eGV_I.Sel_Car].nValue].strColor_P.Split ('_');
			int money_cost = int.Parse (strCost [0]);
			int monster_cost = int.Parse (strCost [1]);

			// Format "c0" prints the money cost as currency with no decimals, using the current
			// culture. It is followed by a base text entry and the raw monster part.
			button95.label.text = tmp + "\n" + money_cost.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [70].sValue + strCost [1];

			// The button turns passive when either balance is below its cost. Both balances must
			// cover the price for it to stay active.
			if ((int)XML_DB.g_lis_GV_I [(int)eGV_I.Money].nValue >= money_cost 
				&& (int)XML_DB.g_lis_GV_I [(int)eGV_I.Monster_Crush].nValue >= monster_cost)
			{
				button95.passive = false;
			} else
			{
				button95.passive = true;
			}
		}

		if (_Act == 1)
		{
			// The price is read again here because action 1 does not depend on action 0 having run
			// first.
			string[] strCost = XML_DB.g_lis_Car [(int)XML_DB.g_lis_GV_I [(int)eGV_I.Sel_Car].nValue].strColor_P.Split ('_');
			int money_cost = int.Parse (strCost [0]);
			int monster_cost = int.Parse (strCost [1]);

			// 위장색 구입하기
			if ((int)XML_DB.g_lis_GV_I [(int)eGV_I.Money].nValue >= money_cost 
				&& (int)XML_DB.g_lis_GV_I [(int)eGV_I.Monster_Crush].nValue >= monster_cost
				&& money_cost >= 3000 && monster_cost >= 3)
			{
				// Both balances are charged only after every check has passed, so a failed attempt
				// leaves them unchanged.
				XML_DB.g_lis_GV_I [(int)eGV_I.Money].nValue -= money_cost;
				XML_DB.g_lis_GV_I [(int)eGV_I.Monster_Crush].nValue -= monster_cost;

				// The price comes from g_lis_Car but the owned colour is written to lis_CarData,
				// and both use the same Sel_Car index. The two lists must line up entry by entry
				// for this to hit the right car.
				XML_DB.lis_CarData [XML_DB.g_lis_GV_I [(int)eGV_I.Sel_Car].nValue].nColor = g_n_Cur_Sel_Car_Color;
				// Saves straight after charging, so the spent currency and the new colour are
				// stored together.
				XML_DB.GV_Save ();

				// Disabling the button stops a second purchase of the same colour from this
				// screen.
				button95.setEnabled(false);
			}

			// The money label is refreshed whether or not the purchase succeeded.
			Update_Label_money_now ();
		}
	}
}
