using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

#if UNITY_EDITOR
using UnityEditor;
#endif
using es2_extension;
//class for items in xml file.
public partial class XML_DB : MonoBehaviour {
	public GameObject g_obj_camera;
	//Load done flag.
	public static bool	g_bLoad_Done = false;
	public string g_snd_table_name = "SND_World";
	public static string g_str_Region = string.Empty;

	public static string g_str_Lang = "ENG";

	public static int g_n_VIP_Finish = 0;

	public static bool  g_b_req_lang_sel = true;
	public static string g_Rec_Name = string.Empty;

	public static string g_strFBUserID = string.Empty;

	

	public static string g_strGoogleLink = string.Empty;
	public static string g_strAmazonLink = string.Empty;
	public static string g_strIOSLink = string.Empty;

	public static string g_strWIFI_IP_Join = string.Empty;
	public static string g_strOnlineRoomName = string.Empty;
	
	public static bool g_b_newbie = true;

	public static bool g_b_Hide_FB_Button = false;
	public static bool g_b_Hide_Ranking = false;
	public static bool g_b_Hide_Game_FB = false;
	public static bool g_b_Hide_Game_IAP = false;

	public static int g_n_PlatformID = 0;

	public static bool g_b_Req_Money_Label_Update = false;

	public static bool g_bPost_GameInit = false;

	//Define Unique ID.
	public static CodeStage.AntiCheat.ObscuredTypes.ObscuredString g_strUDID = string.Empty;
	
	//Define List.
	public class clsBaseLongValue {	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong lValue;	
	}

	//Define Container.
	public static List<clsBaseLongValue> g_lis_GV_LG;


	
	public class clsBaseIntValue {	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt nValue;	
	}
	
	//Define List.
	public static List<clsBaseIntValue> g_lis_BaseValue_I;
	public static List<clsBaseIntValue> g_lis_GV_I;
	//Define List.
	public class clsBaseStringValue {	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString sValue;	
	}
	
	//Define List.
	public static List<clsBaseStringValue> g_lis_BaseValue_S;
	
	//Define List.
	public static List<AudioSource> g_audio;
	
	//define xml var.
	public class clsSceneMulti {
		public int     	SceneID;			
		public int   	DayTime;					
	}	
	
	//Define List.
	public static List<clsSceneMulti> g_lis_SceneMulti;
	
	
	//define xml var.
	public class clsSceneData
	{
		public int     		nID;	
		public int   		nRaceType;			
		public int   		nSceneID;
		public int   		nRank;		
		public int   		nLock;
		public int   		nTrial;	
		public int   		nScore2;
		public int   		nScore3;			
	}
	
	//Define List.
	public static List<clsSceneData> lis_SceneData;
	
	public class clsOwnerData {
		public int	nCarSel;//目前所選車子	
		public int	nTrackSel;//目前所選地圖	
		public int	nColor;	
	
	
		public int	nL_Engine;
		public int	nL_Turbo;
		public int	nL_Gears;
		public int	nL_Wheels;
		public int	nL_Brake;
		public int	nL_Susp;
	
		public int	nWD_L_Launcher;
		public int	nWD_L_Rocket_SRKM_Ground;
		public int	nWD_L_Rocket_SRKM_Sky;
		public int	nWD_L_Rocket_LRKM_Ground;
		public int	nWD_L_Rocket_LRKM_Sky;
		public int	nWD_L_Rocket_AntiM_Ground;
		public int	nWD_L_Rocket_AntiM_Sky;
		public int	nWD_L_Gun;
		public int	nWD_L_Mine;
	
		public int	nRec_Item_Gun_G;
		public int	nRec_Item_Speed;
		public int	nRec_Item_Missile_SRAM_G;
		public int	nRec_Item_Mine;
		
		public int	nRec_Item_Gun_S;
		public int	nRec_Item_Missile_SRAM_S;
		public int	nRec_Item_Missile_LRCM_G;
		public int	nRec_Item_Missile_LRCM_S;
		public int	nRec_Item_Missile_AMM_G;
		public int	nRec_Item_Missile_AMM_S;
	
	
	
		public int	nScene2Play;//用來記錄現在要玩的地圖
	}

	//Define List.
	public static List<clsOwnerData> g_lis_Owner;

	public class clsCars {
		public int     		CarID;			
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		Price;			
		public int			nColor;
		public string		strColor_P;			
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		Speed;	
		public int			Acc;	
		public int			EnB;
		public int			EnB_origin;
		public int			Control;
		public float		fHeadPoint;
		public string		PreFabName;
		public string		nam_eng;
		public string		nam_big5;
		public string		nam_gb;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		PriceT0;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		PriceT1;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		Price_IOS;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		Price_PLAY;	
		public int			nArmor;	
	}
	//Define List.
	public static List<clsCars> g_lis_Car;
	
	public class clsItem {
		public int     			ItemID;			
		public string 			Name;					
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		Price;	
		public int 				Quantity;					
	}
	
	//Define List.
	public static List<clsItem> g_lis_Item;

	public class clsScene {
		public int     		SceneID;			
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		Price;	

		public string		NPC_Car;					
		public string		Car_LineID;
		public string		PrizeType0;					
		public string		PrizeType1;			
		public string		PrizeType2;	
		public string		PosMapName;
		public float		PosMapSizeW;	
		public float		PosMapSizeH;
		public int			AntiSODir;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		PriceT0;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		PriceT1;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		Price_IOS;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		Price_PLAY;	

		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nKillTank;	

		public string		strMapView;	
		public string		strLoadScene;	
		public int			MTime;//競賽時間
		public int			EnB;
		public int			EnB_origin;
	};
	//Define List.
	public static List<clsScene> g_lis_Scene;

	public class clsCarDetail {		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		strType;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nLv;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nP;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT;	
		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		strContent;	
		public int			EnB;
		public int			EnB_origin;
	}
	//Define List.
	public static List<clsCarDetail> g_lis_cardetail;

	public class clsWeaponDetail {
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT0;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT1;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT2;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nP;
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		strModel;		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		strContent;	
	}
	//Define List.
	public static List<clsWeaponDetail> g_lis_WeaponDetail;

	public class clsWeaponDetail_Buy {
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nCarID;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT0;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT1;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nT2;	
	}
	//Define List.
	public static List<clsWeaponDetail_Buy> g_lis_WeaponDetail_Buy;

	public class clsItemsTNK {		
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nType;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nLv;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nUG;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt		nP;	
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredString		szParam;	
	}
	//Define List.
	public static List<clsItemsTNK> g_lis_ItemsTNK;

	//define xml var.
	public class clsCarData
	{
		public int     		nID;	
		public int   		nSpeed;			
		public int   		nAcc;
		public int   		nControl;		
		public int   		nPrice;
		public int   		nLock;
		public int   		nTrial;	
		public int			nColor;
		
		public int			nL_Barrel;
		public int			nL_Turret;
		public int			nL_Armor;
		public int			nL_Engine;
		public int			nL_Tracks;
		
		public int			nB_Barrel;
		public int			nB_Turret;
		public int			nB_Armor;
		public int			nB_Engine;
		public int			nB_Tracks;
		
		public int			nSel_Barrel;
		public int			nSel_Turret;
		public int			nSel_Armor;
		public int			nSel_Engine;
		public int			nSel_Tracks;	
		
		public int			nWD_L_Launcher;
		public int			nWD_L_Rocket_SRKM_Ground;
		public int			nWD_L_Rocket_SRKM_Sky;
		public int			nWD_L_Rocket_LRKM_Ground;
		public int			nWD_L_Rocket_LRKM_Sky;
		public int			nWD_L_Rocket_AntiM_Ground;
		public int			nWD_L_Rocket_AntiM_Sky;
		public int			nWD_L_Gun;
		public int			nWD_L_Mine;
		
		public int			nWD_Sel_Launcher;
		public int			nWD_Sel_Rocket_SRKM_Ground;
		public int			nWD_Sel_Rocket_SRKM_Sky;
		public int			nWD_Sel_Rocket_LRKM_Ground;
		public int			nWD_Sel_Rocket_LRKM_Sky;
		public int			nWD_Sel_Rocket_AntiM_Ground;
		public int			nWD_Sel_Rocket_AntiM_Sky;
		public int			nWD_Sel_Gun;
		public int			nWD_Sel_Mine;
		
	
	

	}
	
	//Define List.
	public static List<clsCarData> lis_CarData;
	public static string g_msg = "none";

	// For loading ES2.
	private static bool 	g_b_InitXMLDone = false;
	void Start () 
	{	
		g_bLoad_Done = false;
		
		if(!g_b_InitXMLDone)
		{	

		int nRnd = Mathf.FloorToInt(UnityEngine.Random.Range(100000, 999999));
		g_Rec_Name = "PLAYER"+nRnd;
	
		nRnd = Mathf.FloorToInt( UnityEngine.Random.Range(1000, 9999));
		g_strOnlineRoomName = "RM"+nRnd;


		g_audio = new List<AudioSource>();
		
		//Create List.
		g_lis_Car = new List<clsCars>();
		g_lis_Item = new List<clsItem>();	
		g_lis_Scene = new List<clsScene>();
		g_lis_Owner = new List<clsOwnerData>();	
		
		clsOwnerData dOwner = new clsOwnerData();		
		g_lis_Owner.Add(dOwner);	
		
		g_lis_BaseValue_I = new List<clsBaseIntValue>();		
		g_lis_BaseValue_S = new List<clsBaseStringValue>();
		g_lis_cardetail = new List<clsCarDetail>();
		g_lis_WeaponDetail = new List<clsWeaponDetail>();
		g_lis_WeaponDetail_Buy = new List<clsWeaponDetail_Buy>();
		g_lis_ItemsTNK = new List<clsItemsTNK>();
		g_lis_SceneMulti = new List<clsSceneMulti>();
		
		//Load All XML File
		XML_LOAD_Car_T2();
		XML_LOAD_Item_T2();
		XML_LOAD_Scene_T2();
		XML_LOAD_Car_Detail();
		XML_LOAD_Weapon_Detail();
		XML_LOAD_SceneMulti();
		XML_LOAD_ItemsTNK();
	
		ES2_BaseValue_Load();
		
		//Load Weapon Buy Items.
		WeaponDetail_Buy_Load();
		g_b_InitXMLDone = true;

		//Create SceneData.
		lis_SceneData = new List<clsSceneData>();
		for(int i = 0 ; i < g_lis_Scene.Count ; i++)
		{
			clsSceneData dScene= new clsSceneData();
			dScene.nID 				= i;
			dScene.nRaceType			= (i % 3) + 1;
			dScene.nSceneID	 		= (i % 4);
			dScene.nRank 				= 4;
			dScene.nLock 				= 1;
			dScene.nTrial 				= 1;
				
			lis_SceneData.Add(dScene);	

		}
		//Openning code.
		lis_SceneData[0].nLock = 0;
		//Create myCarData.
		lis_CarData = new List<clsCarData>();
		for(int i = 0 ; i < g_lis_Car.Count ; i++)
		{
			clsCarData dCar= new clsCarData();
			
			dCar.nID 					= i;
			dCar.nSpeed				= g_lis_Car[i].Speed;
			dCar.nAcc				= g_lis_Car[i].Acc;
			dCar.nControl			= g_lis_Car[i].Control;			
			dCar.nPrice 				= g_lis_Car[i].Price;
			dCar.nLock 				= 1;
			dCar.nTrial 				= 1;	
			dCar.nColor				= -1;
			dCar.nSel_Barrel			= i;
			dCar.nSel_Turret			= i;
			dCar.nSel_Armor			= i;
			dCar.nSel_Engine			= i;
			dCar.nSel_Tracks			= i;
	
			dCar.nL_Barrel			= i;
			dCar.nL_Turret			= i;
			dCar.nL_Armor			= i;
			dCar.nL_Engine			= i;
			dCar.nL_Tracks			= i;
	
			dCar.nB_Barrel			= i;
			dCar.nB_Turret			= i;
			dCar.nB_Armor			= i;
			dCar.nB_Engine			= i;
			dCar.nB_Tracks			= i;	
				
			lis_CarData.Add(dCar);	

		}
		//Openning code for car.
		lis_CarData[0].nLock = 0;

		//Inital long int.
		g_lis_GV_LG = new List<clsBaseLongValue>();
		//long int.
		for(int i = 0 ; i < 5 ; i++)
		{
			clsBaseLongValue dIntBase = new clsBaseLongValue();				
			dIntBase.lValue = 0L;		
			g_lis_GV_LG.Add(dIntBase);
		}
		//Inital group value by base value.
		g_lis_GV_I = new List<clsBaseIntValue>();
		//integer
		for(int i = 0 ; i < 82 ; i++)
		{
			clsBaseIntValue dIntBase = new clsBaseIntValue();				
			dIntBase.nValue = 0;		
			g_lis_GV_I.Add(dIntBase);
		}
		
		//Inital values.
		g_lis_GV_I[(int)GV_I.Money_Now].nValue 	= g_lis_BaseValue_I[0].nValue;
		
		g_lis_GV_I[1].nValue 	= g_lis_BaseValue_I[1].nValue;
		g_lis_GV_I[2].nValue 	= g_lis_BaseValue_I[2].nValue;
		g_lis_GV_I[3].nValue 	= g_lis_BaseValue_I[3].nValue;
		g_lis_GV_I[4].nValue 	= g_lis_BaseValue_I[4].nValue;
		g_lis_GV_I[13].nValue 	= 1;
		g_lis_GV_I[14].nValue 	= 1;
		
		g_lis_GV_I[(int)GV_I.UID].nValue = -1;//UDID inial after read from ES2.

		g_lis_GV_I[55].nValue 	= 3;
		g_lis_GV_I[78].nValue 	= 50;
		
		
		GV_Load();
			//Special Event.
		g_lis_GV_I[11].nValue 	= 0;	
		g_lis_GV_I[54].nValue = 0;



		}
		
		//Fix for updat.
		Reset_EnB();		
		
		Create_List_snd();
		g_bLoad_Done = true;
			
	}//--
	//Create List of comic
	void Create_List_snd()
	{
	    g_audio.Clear();
            TextAsset ta = (TextAsset)Resources.Load("xml/" + g_snd_table_name, typeof(TextAsset));            
            string text = ta.ToString();
            XMLInStream stream = new XMLInStream(text);
            string strSndName;
            stream.List("SND", entryStream =>
            {   entryStream.Attribute("NAME", out strSndName);
                AudioSource newSnd = (AudioSource)this.gameObject.AddComponent("AudioSource");                               
                AudioClip clip = (AudioClip)Resources.Load("snd/"+ strSndName, typeof(AudioClip));
                newSnd.clip = clip; 
                newSnd.minDistance = 5;
                newSnd.maxDistance = 1000;
                newSnd.rolloffMode = AudioRolloffMode.Linear;
                newSnd.volume = 1;
                newSnd.transform.position = g_obj_camera.transform.position;
                g_audio.Add(newSnd);

            });                  
	}
	
	
	
	public static void SndEffect_Play(int _ID)
	{
		if(_ID < g_audio.Count)
		{
			if( (int) g_lis_GV_I[13].nValue == 1)
			{
				g_audio[_ID].Play();	
			}
			
		}		
	}//--
	
	public static void SndEffect_Play(int _ID,float fVol )
	{
		if(_ID < g_audio.Count)
		{
			if( (int) g_lis_GV_I[13].nValue == 1)
			{
				g_audio[_ID].Play();
				g_audio[_ID].volume  = fVol;
			}
			
		}		
	}//--
	
	//Base Value Save function.
	private void BaseValue_Save()
	{
		int i;
		
		string strSave = g_lis_BaseValue_I[0].nValue.ToString();
		for(i = 1 ; i < g_lis_BaseValue_I.Count ; i++)
		{
			strSave += "#"+g_lis_BaseValue_I[i].nValue.ToString();
		}
		
		ES2.Save(strSave,"GameBase.bytes?tag=TBV");
        print(strSave);		
		strSave = g_lis_BaseValue_S[0].sValue.ToString();
		for(i = 1 ; i < g_lis_BaseValue_S.Count ; i++)
		{
			strSave += "#"+(string) g_lis_BaseValue_S[i].sValue;
		}
		
		ES2.Save(strSave,"GameBase.bytes?tag=TBT");	
        print(strSave);

		
	}//--
	
	public static void GV_Save()
	{
		string strSave = Data_Int_set_Get();		
		ES2.Save(strSave,(string) g_lis_BaseValue_S[0].sValue);
			
	    strSave = g_str_Lang;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[1].sValue);	
		
		strSave = (string) g_strUDID;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[2].sValue);
		
		strSave = g_Rec_Name;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[3].sValue);
		


		
		strSave = g_strFBUserID;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[4].sValue);


		
		strSave = g_strGoogleLink;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[261].sValue);	
		strSave = g_strAmazonLink;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[262].sValue);	
		strSave = g_strIOSLink;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[263].sValue);
		
		strSave = g_strWIFI_IP_Join;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[64].sValue);
		
		strSave = g_strOnlineRoomName;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[65].sValue);
		
		strSave = g_str_Region;
		ES2.Save(strSave,(string) g_lis_BaseValue_S[66].sValue);


	}//--
	
	
	public static void GV_Load()
	{
	    string strTemp = "none";

		if(ES2.Exists((string) g_lis_BaseValue_S[0].sValue))
		{
			g_b_newbie = false;
			strTemp = ES2.Load<string>((string) g_lis_BaseValue_S[0].sValue);
			Data_Int_set_To(strTemp);

		}
			
		if(ES2.Exists((string) g_lis_BaseValue_S[1].sValue))
		{			
			g_str_Lang = ES2.Load<string>((string) g_lis_BaseValue_S[1].sValue);
			g_b_req_lang_sel = false;
		}
		
		if(ES2.Exists((string) g_lis_BaseValue_S[2].sValue))
		{			
			g_strUDID = ES2.Load<string>((string) g_lis_BaseValue_S[2].sValue);
		}
		
		if(ES2.Exists((string) g_lis_BaseValue_S[3].sValue))
		{			
			g_Rec_Name = ES2.Load<string>((string) g_lis_BaseValue_S[3].sValue);
		}
		
		if(ES2.Exists((string) g_lis_BaseValue_S[4].sValue))
		{			
			g_strFBUserID = ES2.Load<string>((string) g_lis_BaseValue_S[4].sValue);
		}

		
		
		if(ES2.Exists((string) g_lis_BaseValue_S[261].sValue))
		{			
			g_strGoogleLink = ES2.Load<string>((string) g_lis_BaseValue_S[261].sValue);
		}
		if(ES2.Exists((string) g_lis_BaseValue_S[262].sValue))
		{			
			g_strAmazonLink = ES2.Load<string>((string) g_lis_BaseValue_S[262].sValue);
		}
		if(ES2.Exists((string) g_lis_BaseValue_S[263].sValue))
		{			
			g_strIOSLink = ES2.Load<string>((string) g_lis_BaseValue_S[263].sValue);
		}

		if(ES2.Exists((string) g_lis_BaseValue_S[64].sValue))
		{			
			g_strWIFI_IP_Join = ES2.Load<string>((string) g_lis_BaseValue_S[64].sValue);
		}
		
		if(ES2.Exists((string) g_lis_BaseValue_S[65].sValue))
		{			
			g_strOnlineRoomName = ES2.Load<string>((string) g_lis_BaseValue_S[65].sValue);
		}
		
		if(ES2.Exists((string) g_lis_BaseValue_S[66].sValue))
		{			
			g_str_Region = ES2.Load<string>((string) g_lis_BaseValue_S[66].sValue);
		}
		
		string strCompare = SystemInfo.deviceModel+SystemInfo.graphicsDeviceName+SystemInfo.graphicsDeviceVendor ;
		if(ES2.Exists((string) g_lis_BaseValue_S[5].sValue))
		{			
			string deviceModel =  ES2.Load<string>((string) g_lis_BaseValue_S[5].sValue);
			if(deviceModel != strCompare)//if not equal, reset data.
			{
				DataReset();
				g_b_Req_Money_Label_Update = true;//Request for the money label ui.
			}
			
		    
		}
		ES2.Save(strCompare,(string) g_lis_BaseValue_S[5].sValue);

		print("UDID " + g_lis_GV_I[(int)GV_I.UID].nValue);
			

		if( (int) g_lis_GV_I[80].nValue == 0)//UDID read finished.
		{
			if((int)g_lis_GV_I[(int)GV_I.UID].nValue > 135285)//UDID Max
			{
				g_lis_GV_I[(int)GV_I.UID].nValue = -1;//Reset
			}

			g_lis_GV_I[80].nValue = 1;//UDID Finished.
		}
		
		//Banner Ad Show
		check_allow_banner_show();



	}//--



	
	public static void check_allow_banner_show()
	{
		//Banner Ad Show

		if((int)g_lis_GV_I[81].nValue == 1)//Already allow show by purchased
		{
			cdo_adv_work.g_n_AllowBannerShow = 1;	
		}
		
		if((int)g_lis_GV_I[(int)GV_I.AdvSum].nValue > 0)//Submit Google+ Award.
		{
			g_lis_GV_I[81].nValue 			= 1;
			cdo_adv_work.g_n_AllowBannerShow = 1;	
		}
		
		
		if((int)g_lis_GV_I[45].nValue > 0)//Submit FB Award.
		{
			g_lis_GV_I[81].nValue 			= 1;
			cdo_adv_work.g_n_AllowBannerShow = 1;	
		}		
		
		

	}//---	
	
	//100ms = 10 ,1000ms = 100
	public static string Int_2_Time(int _nTime)
	{
		int nTime = _nTime/6000;		
		int nTime_Secs = (_nTime - (nTime*6000))/100;	
		int nTime_MSec = ((_nTime- (nTime*6000))-nTime_Secs*100)%100;

		return string.Format("{0:0}:{1:00}:{2:00}",nTime,nTime_Secs,nTime_MSec);
	}//--
	
	
	public static void DataReset()
	{

		//Scene Reset
		for(int i = 0 ; i < lis_SceneData.Count ; i++)
		{
			lis_SceneData[i].nRank 		= 4;
			lis_SceneData[i].nLock 			= 1;
			lis_SceneData[i].nTrial 		= 1;
		}		
		//Openning code.
		lis_SceneData[0].nLock = 0;
					
		//Car Reset
		for(int i = 0 ; i < lis_CarData.Count ; i++)
		{

			lis_CarData[i].nLock 		= 1;
			lis_CarData[i].nTrial 		= 1;	

			lis_CarData[i].nColor		= 	-1;
			lis_CarData[i].nL_Barrel		=	i;
			lis_CarData[i].nL_Turret		=	i;
			lis_CarData[i].nL_Armor		=	i;
			lis_CarData[i].nL_Engine		=	i;
			lis_CarData[i].nL_Tracks		=	i;
	
			lis_CarData[i].nSel_Barrel		=	i;
			lis_CarData[i].nSel_Turret	=	i;
			lis_CarData[i].nSel_Armor		=	i;
			lis_CarData[i].nSel_Engine	=	i;
			lis_CarData[i].nSel_Tracks	=	i;
	
			lis_CarData[i].nB_Barrel		=	i;
			lis_CarData[i].nB_Turret		=	i;
			lis_CarData[i].nB_Armor		=	i;
			lis_CarData[i].nB_Engine		=	i;
			lis_CarData[i].nB_Tracks		=	i;
	
			lis_CarData[i].nWD_L_Launcher	=	0;
			lis_CarData[i].nWD_L_Rocket_SRKM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_SRKM_Sky	=	0;
			lis_CarData[i].nWD_L_Rocket_LRKM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_LRKM_Sky	=	0;
			lis_CarData[i].nWD_L_Rocket_AntiM_Ground	=	0;
			lis_CarData[i].nWD_L_Rocket_AntiM_Sky	=	0;
			lis_CarData[i].nWD_L_Gun		=	0;
			lis_CarData[i].nWD_L_Mine		=	0;
	
			lis_CarData[i].nWD_Sel_Launcher	=	0;
			lis_CarData[i].nWD_Sel_Rocket_SRKM_Ground	=	0;
			lis_CarData[i].nWD_Sel_Rocket_SRKM_Sky	=	0;
			lis_CarData[i].nWD_Sel_Rocket_LRKM_Ground	=	0;
			lis_CarData[i].nWD_Sel_Rocket_LRKM_Sky	=	0;
			lis_CarData[i].nWD_Sel_Rocket_AntiM_Ground	=	0;
			lis_CarData[i].nWD_Sel_Rocket_AntiM_Sky	=	0;
			lis_CarData[i].nWD_Sel_Gun	=	0;
			lis_CarData[i].nWD_Sel_Mine	=	0;
			
			
		}
		//Openning code for car.
		lis_CarData[0].nLock = 0;

		
		//GV Reset
		g_lis_GV_I[1].nValue 	= 0;
		g_lis_GV_I[2].nValue 	= 0;
		g_lis_GV_I[3].nValue 	= 0;
		g_lis_GV_I[4].nValue 	= 0;
		g_lis_GV_I[(int)GV_I.Money_Now].nValue 	= 0;	

		g_lis_GV_I[23].nValue 	= 0;//Diamond since 20121128
		g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue 	= 0;//Coin
		
		g_lis_GV_I[(int)GV_I.AdvSum].nValue = 0;//Google Plus.
		g_lis_GV_I[(int)GV_I.FBSum].nValue = 0;//Google Plus Post.
	
		g_lis_GV_I[18].nValue = 0;//Twitter.
		g_lis_GV_I[19].nValue = 0;//Twitter Post.
		
		g_lis_GV_I[26].nValue = 0;//Invitation		
		g_lis_GV_I[27].nValue = 0;//Invitation Reward

		
		g_lis_GV_I[28].nValue = 0;//Like Page
		g_lis_GV_I[29].nValue = 0;//Like Page Post
		
		g_lis_GV_I[30].nValue = 0;//Share
		g_lis_GV_I[31].nValue = 0;//Share Reward
	

	}//--
	
	public static string Data_Int_set_Get()
	{
		string strTotal=string.Empty;
		int i;
		for(i = 0 ; i < g_lis_GV_I.Count ; i++)
		{
			int n = (int) g_lis_GV_I[i].nValue;
			strTotal = strTotal + "0"+"_"+ i+"@"+n+"#";
		}

		for(i = 0 ; i < lis_CarData.Count ; i++)
		{				
			strTotal += "1"+"_"+i+"@";
			strTotal += lis_CarData[i].nLock +"@";
			strTotal += lis_CarData[i].nTrial +"@";
			strTotal += lis_CarData[i].nColor +"@";
			strTotal += lis_CarData[i].nL_Barrel +"@";	
			strTotal += lis_CarData[i].nL_Turret +"@";	
			strTotal += lis_CarData[i].nL_Armor +"@";	
			strTotal += lis_CarData[i].nL_Engine +"@";	
			strTotal += lis_CarData[i].nL_Tracks +"@";
			strTotal += lis_CarData[i].nB_Barrel +"@";	
			strTotal += lis_CarData[i].nB_Turret +"@";				
			strTotal += lis_CarData[i].nB_Armor +"@";	
			strTotal += lis_CarData[i].nB_Engine +"@";	
			strTotal += lis_CarData[i].nB_Tracks +"@";			
			strTotal += lis_CarData[i].nWD_L_Gun+ "@";	
			strTotal += lis_CarData[i].nWD_L_Launcher+ "@";	
			strTotal += lis_CarData[i].nWD_L_Mine+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_AntiM_Ground+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_AntiM_Sky+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_LRKM_Ground+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_LRKM_Sky+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_SRKM_Ground+ "@";	
			strTotal += lis_CarData[i].nWD_L_Rocket_SRKM_Sky+ "@";	
			strTotal += "#";					
		}
		
		for(i = 0 ; i < lis_SceneData.Count ; i++)
		{
			strTotal += "2"+"_";	
			strTotal += i.ToString()+"@";
			strTotal += lis_SceneData[i].nRank.ToString()+"@";
			strTotal += lis_SceneData[i].nLock.ToString()+"@";
			strTotal += lis_SceneData[i].nTrial.ToString()+"@";
			strTotal += lis_SceneData[i].nScore2.ToString()+"@";		
			strTotal += lis_SceneData[i].nScore3.ToString()+"@";	
			strTotal += "#";					
		}

		


		for(i = 0 ; i < g_lis_GV_LG.Count; i++)
		{
			long l = (long) g_lis_GV_LG[i].lValue;
			strTotal = strTotal + "3"+"_"+ i+"@"+l+"#";
		}



		return strTotal;
		
	}	
	
	public static void Data_Int_set_To(string strIn)
	{
		string strTemp = "none";
		strTemp = strIn;
			{
				
				string[] arr_str = strTemp.Split('_','#');

				string[] arr_temp;
				int nLength = arr_str.Length-1;
				string sub_str;
				int nSub;
				int nValue;
				for(int i = 0 ; i < nLength; i+=2)
				{
					sub_str = arr_str[i];
					nSub = int.Parse(sub_str);

					sub_str = arr_str[i+1];
					arr_temp = sub_str.Split('@');
					
					switch(nSub)
					{
						case 0://Global Value int
							if(arr_temp.Length > 1)
							{
								sub_str = arr_temp[0];
								int nID = int.Parse(sub_str);
								sub_str = arr_temp[1];							
								nValue = int.Parse(sub_str);
								
								if(nID >= 0 && nID < g_lis_GV_I.Count)
								{
									g_lis_GV_I[nID].nValue = nValue;
								}								
							}
							break;						
						case 1://Cars int
							if(arr_temp.Length > 22)
							{
								sub_str = arr_temp[0];
								int nID = int.Parse(sub_str);
								
								if(nID >= 0 && nID < lis_CarData.Count)
								{
									sub_str = arr_temp[1];
									lis_CarData[nID].nLock = int.Parse(sub_str);						
									sub_str = arr_temp[2];
									lis_CarData[nID].nTrial = int.Parse(sub_str);					
									sub_str = arr_temp[3];
									lis_CarData[nID].nColor	= int.Parse(sub_str);								
									sub_str = arr_temp[4];
									lis_CarData[nID].nL_Barrel = int.Parse(sub_str);								
									sub_str = arr_temp[5];
									lis_CarData[nID].nL_Turret = int.Parse(sub_str);								
									sub_str = arr_temp[6];
									lis_CarData[nID].nL_Armor = int.Parse(sub_str);								
									sub_str = arr_temp[7];
									lis_CarData[nID].nL_Engine = int.Parse(sub_str);								
									sub_str = arr_temp[8];
									lis_CarData[nID].nL_Tracks	= int.Parse(sub_str);								
									sub_str = arr_temp[9];
									lis_CarData[nID].nB_Barrel = int.Parse(sub_str);								
									sub_str = arr_temp[10];
									lis_CarData[nID].nB_Turret 	= int.Parse(sub_str);								
									sub_str = arr_temp[11];
									lis_CarData[nID].nB_Armor = int.Parse(sub_str);
									sub_str = arr_temp[12];
									lis_CarData[nID].nB_Engine = int.Parse(sub_str);									
									sub_str = arr_temp[13];
									lis_CarData[nID].nB_Tracks = int.Parse(sub_str);
									sub_str = arr_temp[14];
									lis_CarData[nID].nWD_L_Gun = int.Parse(sub_str);
									sub_str = arr_temp[15];
									lis_CarData[nID].nWD_L_Launcher = int.Parse(sub_str);
									sub_str = arr_temp[16];
									lis_CarData[nID].nWD_L_Mine	= int.Parse(sub_str);
									sub_str = arr_temp[17];
									lis_CarData[nID].nWD_L_Rocket_AntiM_Ground	= int.Parse(sub_str);
									sub_str = arr_temp[18];
									lis_CarData[nID].nWD_L_Rocket_AntiM_Sky	= int.Parse(sub_str);
									sub_str = arr_temp[19];
									lis_CarData[nID].nWD_L_Rocket_LRKM_Ground	= int.Parse(sub_str);
									sub_str = arr_temp[20];
									lis_CarData[nID].nWD_L_Rocket_LRKM_Sky	= int.Parse(sub_str);
									sub_str = arr_temp[21];
									lis_CarData[nID].nWD_L_Rocket_SRKM_Ground = int.Parse(sub_str);
									sub_str = arr_temp[22];
									lis_CarData[nID].nWD_L_Rocket_SRKM_Sky	= int.Parse(sub_str);
								}
								
								
							}
							break;
						case 2://Scene int
							if(arr_temp.Length > 5)
							{
								sub_str = arr_temp[0];
								int nID = int.Parse(sub_str);
								
								if(nID >= 0 && nID < lis_SceneData.Count)
								{																	
									sub_str = arr_temp[1];
									lis_SceneData[nID].nRank = int.Parse(sub_str);						
									sub_str = arr_temp[2];
									lis_SceneData[nID].nLock = int.Parse(sub_str);						
									sub_str = arr_temp[3];
									lis_SceneData[nID].nTrial	= int.Parse(sub_str);						
									sub_str = arr_temp[4];
									lis_SceneData[nID].nScore2	= int.Parse(sub_str);						
									sub_str = arr_temp[5];
									lis_SceneData[nID].nScore3 = int.Parse(sub_str);
								}								
							}
							break;
						case 3:
							if(arr_temp.Length > 1)
							{
								sub_str = arr_temp[0];
								int nID = int.Parse(sub_str);
								sub_str = arr_temp[1];							
								long lValue = long.Parse(sub_str);
								
								if(nID >= 0 && nID < g_lis_GV_LG.Count)
								{
									g_lis_GV_LG[nID].lValue = lValue;
								}								
							}
							break;
					}
				}
			}
	}//--
	
	
		private void XML_LOAD_SceneMulti()
	{

			TextAsset ta = (TextAsset)Resources.Load("xml/tlb_scenes_multi", typeof(TextAsset));
			string text = ta.ToString();
			XMLInStream stream = new XMLInStream(text);
			stream.List("SM", entryStream => 
			{	
				int SceneID,DayTime;		

				entryStream.Attribute("SceneID", out    			SceneID).
				Attribute("DayTime", out   				DayTime);										
				
				clsSceneMulti dSM= new clsSceneMulti();

				dSM.SceneID   			= SceneID;
				dSM.DayTime    		= DayTime;				

				g_lis_SceneMulti.Add(dSM);					
			
			});		
	}
	
	private void Reset_EnB()
	{
		for(int i = 0 ; i < g_lis_Car.Count;i++)
		{
			g_lis_Car[i].EnB = g_lis_Car[i].EnB_origin;			
		}
		for(int i = 0 ; i < g_lis_Scene.Count;i++)
		{
			g_lis_Scene[i].EnB = g_lis_Scene[i].EnB_origin;			
		}
		for(int i = 0 ; i < g_lis_cardetail.Count;i++)
		{
			g_lis_cardetail[i].EnB = g_lis_cardetail[i].EnB_origin;			
		}
	}//--
	

	public static void OpenGameURL(int nAdvID ,int nPlatform)
	{		
		//0 armored car hd.
		//1 armored car 2.
		//2 air combat racing.
		//3 AR HD Amazon
		//4 AR2 Amazon.
		//5 AC Amazon
		//6 AORR HD
		//7 WWT2 Deluxe Pro.
		//8 AC2 Deluxe
		
		/*
		0 = google
		2 = ios
	    4 = amazon
		*/
		if(nAdvID == 0 || nAdvID == 3)//ARHD
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B00JIKF6HA");
					break;	
			}
			
		}
		else if(nAdvID == 1 || nAdvID == 4)//AR2
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/armored-car-2/id989685551?l=zh&ls=1&mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B00WPW0IF8");
					break;	
			}
		}
		else if(nAdvID == 2 || nAdvID == 5)//AC
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.aircombatracing");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/air-combat-racing/id956500947?l=zh&ls=1&mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B00ROZXY2K");
					break;	
			}
		}
		else if(nAdvID == 6)//AORD-X
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.aorrdx");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/armored-off-road-racing-deluxe/id1039733599?l=zh&ls=1&mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B015449HBE");
					break;	
			}
		}
		else if(nAdvID == 7)//WWT2
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.wwt2deluxe");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/war-world-tank-2-deluxe/id1031871193?l=zh&ls=1&mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B0140J3OGI");
					break;	
			}
		}
		else if(nAdvID == 8)//AC2
		{
			switch(nPlatform)
			{			
				case 0://AOS
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2deluxe");
					break;	
				case 2://IOS
					Application.OpenURL("https://itunes.apple.com/us/app/armored-car-2-deluxe/id1016286231?l=zh&ls=1&mt=8");
					break;	
				case 4://AMAZON
					Application.OpenURL("https://www.amazon.com/gp/product/B0140I2AWI");
					break;	
			}		
			
		}		
		
	}//--

	
	
	public static string Convert_String2base64(string szIn)
	{
	    var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(szIn);
		return System.Convert.ToBase64String(plainTextBytes);		
	}//--
	
	public	static string Convert_base642String(string szIn)
	{
		byte[] new_bytes = System.Convert.FromBase64String(szIn);
		return System.Text.Encoding.UTF8.GetString(new_bytes);		
	}//--
	
	public	static string Shorten_number(string sValue)
	{
		int nVal = int.Parse(sValue);
		float fVal;
		if(nVal > 1000000000000)
		{
			fVal = (float)nVal/1000000000;
			return fVal.ToString("F0")+"b";
		}
		else if(nVal > 1000000000)
		{
			fVal = (float)nVal/1000000;
			return fVal.ToString("F0")+"m";
		}
		else if(nVal > 1000000)
		{
			fVal = (float)nVal/1000;
			return fVal.ToString("F0")+"k";
		}
		else
			return nVal.ToString();
	}//--	
	
	public static string Shorten_number(int nValue)
	{
	
		if(nValue > 1000000000000)
		{
			return ((float)nValue/1000000000).ToString("F0")+"b";
		}
		else if(nValue > 1000000000)
		{
			return ((float)nValue/1000000).ToString("F0")+"m";
		}
		else if(nValue > 1000000)
		{
			return ((float)nValue/1000).ToString("F0")+"k";
		}
		else
			return nValue.ToString();
	}//--	
	
	private void XML_LOAD_ItemsTNK()
	{
		g_lis_ItemsTNK.Clear();
		
		TextAsset ta = (TextAsset)Resources.Load("xml/tlb_items2", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		stream.List( "DETAIL", entryStream =>
		{
			int nType,nLv,nUG,nP;	
			string szParam = string.Empty;	
			entryStream.Attribute( "nType", out nType).
				Attribute( "nLv", out    		nLv	).
				Attribute( "nUG", out    		nUG	).
				Attribute( "nP", out    		nP	).				
				Attribute( "szParam", out   		szParam	);						
				
			clsItemsTNK dIT= new clsItemsTNK();

			dIT.nType   			= nType;
			dIT.nLv   			= nLv;
			dIT.nUG   			= nUG;
			dIT.nP   				= nP;
			dIT.szParam   		= szParam;

			g_lis_ItemsTNK.Add(dIT);	

		});					
	}//--
	
	public static int Get_ItemTNK_Max(int nType)
	{
		int nCount = 0;
		for(int i = 0 ; i < g_lis_ItemsTNK.Count; i++)
		{
			if((int) g_lis_ItemsTNK[i].nType == nType)
			{
				nCount++;
			}
		}
		return nCount;
	}//--
	
	public static string Get_ItemTNK_Param(int nType,int nLv)
	{		
		for(int i = 0 ; i < g_lis_ItemsTNK.Count; i++)
		{
			if((int) g_lis_ItemsTNK[i].nType == nType)
			{
				if((int) g_lis_ItemsTNK[i].nLv == nLv)
				{
					return (string) g_lis_ItemsTNK[i].szParam;
				}
			}
		}
		return "none";
	}//--
	
	public static int Get_ItemTNK_Price(int nType,int nLv)
	{		
		for(int i = 0 ; i < g_lis_ItemsTNK.Count; i++)
		{
			if((int) g_lis_ItemsTNK[i].nType == nType)
			{
				if((int) g_lis_ItemsTNK[i].nLv == nLv)
				{
					return (int) g_lis_ItemsTNK[i].nP;
				}
			}
		}
		return 1;
	}//--
	
}//
