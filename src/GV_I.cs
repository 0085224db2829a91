/// <summary>
/// Names of the slots of XML_DB.g_lis_GV_I (the player's values, 82 slots), as the menu's server posts use them.
/// </summary>
public enum GV_I {
	Money_Now = 0,
	AdvSum = 20,			//Ad rewards taken, in total.
	FBSum = 21,				//Facebook posts, in total.
	UID = 25,				//The player's id on the ranking server; -1 until it gives one.
	LastUpdateP0 = 35,		//Server time of the last game-init post.
	AdvCoins = 36,			//Money taken from ad rewards.
	Max_Bounty = 40,
	ShopBuyAmount = 43,
	score3saved_mode = 44,	//1 once the score has reached the ranking server.
	FBCoins = 48,
	GO2_mode = 50			//The play mode: 1..3 single player, 15 Bluetooth, 20 Wi-Fi, 25 online.
}

/// <summary>
/// Slots of XML_DB.g_lis_GV_I as the car and camouflage purchases name them.
/// </summary>
public enum eGV_I {
	Money = 0,
	Monster_Crush = 22,		//The second currency (ADc).
	Sel_Car = 33
}

/// <summary>
/// Slots of XML_DB.g_lis_GV_LG (5 long values).
/// </summary>
public enum GV_LG {
	ServerTimeGap = 2,		//Server time less local time, in seconds.
	LastPostDataTime = 3
}

/// <summary>
/// Slots of XML_DB.g_lis_BaseValue_S (the base strings of GameBase): action and price-type tokens, the hash key
/// and the names of the form fields the menu posts.
/// </summary>
public enum BaseValue_S {
	prefix_container = 79,
	suffix_TrackEvent = 80,
	suffix_RaceTrackPic = 81,
	PostAddCoins_UID = 93,
	PostAddCoins_UDID = 94,
	PostAddCoins_Name = 95,
	PostAddCoins_AddCoins = 96,
	TransP_ClientType = 97,
	TransP_ClientVer = 98,
	TransP_ClientType_int = 99,
	PostText_T = 100,
	PostPurchase_OId = 101,
	PostPurchase_PId = 102,
	PostPurchase_PTime = 103,
	PostPurchase_ClientVer = 104,
	PostScoreT3_TScores = 105,
	PostScoreT3_DScores = 106,
	PostScoreT3_carID = 107,
	PostDU_FileUDID = 108,
	PostDU_DeviceModel = 109,
	PostDU_AppVersion = 110,
	PostPState_Scenes = 111,
	PostPState_Cars = 112,
	PostPState_AdvTimes = 113,
	PostPState_FBTimes = 136,
	PostIndividual_Type = 137,
	PostIndividual_TotalValue = 138,
	PostIndividual_DailyValue = 139,
	PostGI_Money = 140,
	PostGI_Adv = 141,
	PostGI_FB = 142,
	PostGI_Install_Ver = 143,
	PostGI_MaxBounty = 144,
	PostGI_BuyCoins = 145,
	PostTHash_T = 146,
	PostGI_AdvCoins = 147,
	CheckKey = 235			//The key the posts are hashed with.
}

/// <summary>
/// Why the rank input opens (iGUICode_World.RankInputShow).
/// </summary>
public class game_mode_state {
	public const int In_BuyCar = 2;
	public const int In_AddCoins = 3;
}
