using UnityEngine;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif
using es2_extension;
//class for items in xml file.
public partial class XML_DB : MonoBehaviour {
	

	
	private void BaseValue_2_Game()
	{
		
	}//--
	
	private void ES2_BaseValue_Load()
	{
		g_lis_BaseValue_I.Clear();
		g_lis_BaseValue_S.Clear();
		string strTemp = ES2.Load<string>("GameBase.bytes?tag=TBV&savelocation=resources");
		string[] arr_str = strTemp.Split('#');
		for(int i = 0 ; i < arr_str.Length; i++)
		{
			clsBaseIntValue dIntBase = new clsBaseIntValue();				
			dIntBase.nValue = int.Parse(arr_str[i]);		
			g_lis_BaseValue_I.Add(dIntBase);			
		}

		strTemp = ES2.Load<string>("GameBase.bytes?tag=TBT&savelocation=resources");
		string[] arr_str2 = strTemp.Split('#');
		for(int i = 0 ; i < arr_str2.Length; i++)
		{
			clsBaseStringValue dStringBase = new clsBaseStringValue();				
			dStringBase.sValue = arr_str2[i];		
			g_lis_BaseValue_S.Add(dStringBase);			
		}

	}//--
	
	
	
	private void CarDetail_ES2_LOAD()
	{
		g_lis_cardetail.Clear();
		
		string strTemp = ES2.Load<string>("GBase_3.bytes?tag=ALL&savelocation=resources");
		string[] arr_str = strTemp.Split('#');
		
		int nLoad = arr_str.Length/5;
		print("total CarDetail "+nLoad);
		for(int i = 0 ; i < nLoad ; i ++)
		{
			clsCarDetail dCarD = new clsCarDetail();
			dCarD.nT   = int.Parse(arr_str[0+(5*i)]);
			dCarD.strType   = arr_str[1+(5*i)];
			dCarD.nLv   = int.Parse(arr_str[2+(5*i)]);			
			dCarD.nP   = int.Parse(arr_str[3+(5*i)]);
			dCarD.strContent  = arr_str[4+(5*i)];
				
			g_lis_cardetail.Add(dCarD);				
			
			
							
		}			
	}
	
	private void CarDetail_XML_2_ES2()
	{
		string szRet = g_lis_cardetail[0].nT+"#"
		+g_lis_cardetail[0].strType+"#"
		+g_lis_cardetail[0].nLv+"#"
		+g_lis_cardetail[0].nP+"#"
		+g_lis_cardetail[0].strContent;
		
	    for(int i = 1 ; i < g_lis_cardetail.Count; i++)
		{
			szRet  +="#"+
			g_lis_cardetail[i].nT+"#"+
			g_lis_cardetail[i].strType+"#"+
			g_lis_cardetail[i].nLv+"#"+
			g_lis_cardetail[i].nP+"#"+
			g_lis_cardetail[i].strContent;
		}
		print(szRet);
	    ES2.Save(szRet,"GBase_3.bytes?tag=ALL");

	}//--
	
	public static int Get_Max_CarDetail_Parts(int _Type)
	{
		int nCount = 0;
		for(int i = 0 ; i < g_lis_cardetail.Count; i++)
		{
			if((int) g_lis_cardetail[i].nT == _Type)
			{
				nCount++;
			}
		}
		return nCount;
	}//--
	
	private void XML_LOAD_Car_Detail()
	{
		g_lis_cardetail.Clear();
		
		TextAsset ta = (TextAsset)Resources.Load("xml/car_detail", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		stream.List( "DETAIL", entryStream =>
		{
			string Type;
			int Lv,P,nT,EnB;				
			string Content;				
			entryStream.Attribute( "TYPE", out	    	Type		).
				Attribute( "LV", out    	Lv		).			
				Attribute( "nT", out    	nT		).			
				Attribute( "EnB", out   	EnB		).							
				Attribute( "PRICE", out    	P		).
				Attribute( "CONTENT", out    	Content		);					
						
			clsCarDetail dCarD = new clsCarDetail();

			dCarD.strType        	= Type;
			dCarD.nLv     			= Lv;
			dCarD.nP    			= P;	
			dCarD.nT    			= nT;	
			dCarD.EnB    			= EnB;	
			dCarD.EnB_origin    	= EnB;	
			dCarD.strContent    	= Content;	
			g_lis_cardetail.Add(dCarD);					
			
		});						
	}//--
	
	private void XML_LOAD_Weapon_Detail()
	{
		g_lis_WeaponDetail.Clear();
		

		
		TextAsset ta = (TextAsset)Resources.Load("xml/weapon_detail", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		stream.List( "DETAIL", entryStream =>
		{
			int nT0,nT1,nT2,P;		
			string Model,Content;				
			entryStream.Attribute( "nT0", out    	nT0	).
				Attribute( "nT1", out    	nT1	).			
				Attribute( "nT2", out    	nT2	).			
				Attribute( "PRICE", out    	P	).							
				Attribute( "MODEL", out   	Model	).
				Attribute( "CONTENT", out    	Content );					
						
			clsWeaponDetail dWD = new clsWeaponDetail();
			
			dWD.nT0        	= nT0;
			dWD.nT1     	= nT1;			
			dWD.nT2    		= nT2;
			dWD.nP    		= P;		
			dWD.strModel    	= Model;			
			dWD.strContent   	= Content;		
			
			g_lis_WeaponDetail.Add(dWD);					
			
		});						
	}//--
	
	public static int Get_WeaponDetail_Item_Size(int _T0,int _T1)
	{
		int nRet = 0;
		for(int i = 0 ; i < g_lis_WeaponDetail.Count; i++)
		{
			if((int)g_lis_WeaponDetail[i].nT0 == _T0)
			{
				if((int)g_lis_WeaponDetail[i].nT1 == _T1)
				{
					nRet++;
				}
			}
		}
		return nRet;
	}//--
	
	public static string Get_WeaponDetail_Model(int _T0,int _T1,int _T2)
	{
		for(int i = 0 ; i < g_lis_WeaponDetail.Count; i++)
		{
			if((int)g_lis_WeaponDetail[i].nT0 == _T0)
			{
				if((int)g_lis_WeaponDetail[i].nT1 == _T1)
				{
					if((int)g_lis_WeaponDetail[i].nT2 == _T2)
					{
						return (string)g_lis_WeaponDetail[i].strModel;
					}
				}
			}
		}
		return "none";
	}//--
	
	public static string Get_WeaponDetail_Content(int _T0,int _T1,int _T2)
	{
		for(int i = 0 ; i < g_lis_WeaponDetail.Count; i++)
		{
			if((int)g_lis_WeaponDetail[i].nT0 == _T0)
			{
				if((int)g_lis_WeaponDetail[i].nT1 == _T1)
				{
					if((int)g_lis_WeaponDetail[i].nT2 == _T2)
					{
						return (string) g_lis_WeaponDetail[i].strContent;
					}
				}
			}
		}
		return "none";
	}//--

	

	public static void WeaponDetail_Buy_Add(int _T0,int _T1,int _T2,int _T3)
	{
		clsWeaponDetail_Buy dWDB = new clsWeaponDetail_Buy();
		dWDB.nCarID = _T0;
		dWDB.nT0 = _T1;
		dWDB.nT1 = _T2;
		dWDB.nT2 = _T3;
		
		g_lis_WeaponDetail_Buy.Add(dWDB);
	}//--
	
	public static bool WeaponDetail_Buy_Check(int _T0,int _T1,int _T2,int _T3)
	{
		for(int i = 0 ; i < g_lis_WeaponDetail_Buy.Count; i++)
		{
			if((int)g_lis_WeaponDetail_Buy[i].nCarID == _T0)
			{
				if((int)g_lis_WeaponDetail_Buy[i].nT0 == _T1)
				{
					if((int)g_lis_WeaponDetail_Buy[i].nT1 == _T2)
					{
						if((int)g_lis_WeaponDetail_Buy[i].nT2 == _T3)
						{
							return true;
						}
					}
				}
			}
		}	
		return false;
	}//--
	
	public static int  Get_WeaponDetail_Price(int _T0,int _T1,int _T2)
	{
		for(int i = 0 ; i < g_lis_WeaponDetail.Count; i++)
		{
			if((int)g_lis_WeaponDetail[i].nT0 == _T0)
			{
				if((int)g_lis_WeaponDetail[i].nT1 == _T1)
				{
					if((int)g_lis_WeaponDetail[i].nT2 == _T2)
					{
						return (int) g_lis_WeaponDetail[i].nP;
					}
				}
			}
		}	
		return 0;
	}//--
	
	public static void WeaponDetail_Buy_In(int _T0,int _T1,int _T2,int _T3)
	{
		clsWeaponDetail_Buy dWDB = new clsWeaponDetail_Buy();
		dWDB.nCarID = _T0;
		dWDB.nT0 = _T1;
		dWDB.nT1 = _T2;
		dWDB.nT2 = _T3;
		
		g_lis_WeaponDetail_Buy.Add(dWDB);
		WeaponDetail_Buy_Save();
	}//--
	
	public static void WeaponDetail_Buy_Save()
	{
		string szSave = string.Empty;	
		for(int i = 0 ; i < g_lis_WeaponDetail_Buy.Count; i++)
		{		
			szSave = szSave+g_lis_WeaponDetail_Buy[i].nCarID+"_"+g_lis_WeaponDetail_Buy[i].nT0+"_"+g_lis_WeaponDetail_Buy[i].nT1+"_"+g_lis_WeaponDetail_Buy[i].nT2+"#";
		}
		print(szSave);
		ES2.Save(szSave,g_lis_BaseValue_S[251].sValue);
	}//---
	
	private void WeaponDetail_Buy_Load()
	{
		g_lis_WeaponDetail_Buy.Clear();
		
		string strTemp = "none";		

		if(ES2.Exists(g_lis_BaseValue_S[251].sValue))
		{
			strTemp = ES2.Load<string>(g_lis_BaseValue_S[251].sValue);			
		}
			

		string[] arr_str = strTemp.Split('#');
		
		for(int i = 0 ; i < arr_str.Length ; i++)
		{
			if(arr_str[i].Contains("_"))
			{
				string szTemp;
				string[] arr_str2 = arr_str[i].Split('_');

				if(arr_str2.Length == 4)
				{
					int nCarID,nT0,nT1,nT2;		
					
					szTemp = arr_str2[0];
					nCarID = int.Parse(szTemp);
					
					szTemp = arr_str2[1];
					nT0 = int.Parse(szTemp);
					
					szTemp = arr_str2[2];
					nT1 = int.Parse(szTemp);
					
					szTemp = arr_str2[3];
					nT2 = int.Parse(szTemp);
					
					WeaponDetail_Buy_Add(nCarID,nT0,nT1,nT2);
				}			
			}
			
		}
	}//--
	
	//write to es2
	public static void Owner_Data_Save()
	{
		string szRet = string.Empty;		
		szRet = szRet+g_lis_Owner[0].nCarSel+"#";	
		szRet = szRet+g_lis_Owner[0].nColor+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Brake+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Engine+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Gears+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Susp+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Turbo+"#";	
		szRet = szRet+g_lis_Owner[0].nL_Wheels+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Gun_G+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Mine+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_SRAM_G+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Speed+"#";	
		szRet = szRet+g_lis_Owner[0].nTrackSel+"#";	

		szRet = szRet+g_lis_Owner[0].nWD_L_Gun+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Launcher+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Mine+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_AntiM_Ground+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_AntiM_Sky+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_LRKM_Ground+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_LRKM_Sky+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_SRKM_Ground+"#";	
		szRet = szRet+g_lis_Owner[0].nWD_L_Rocket_SRKM_Sky+"#";	

		szRet = szRet+g_lis_Owner[0].nRec_Item_Gun_S+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_SRAM_S+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_LRCM_G+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_LRCM_S+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_AMM_G+"#";	
		szRet = szRet+g_lis_Owner[0].nRec_Item_Missile_AMM_S+"#";			
		szRet = szRet+g_lis_Owner[0].nScene2Play+"#";	
		
		ES2.Save(szRet,(string) g_lis_BaseValue_S[253].sValue);
		
		
		print("save "+szRet);

	}//--
	
	public static void Owner_Data_Load()
	{

	}//--
	
}//--
