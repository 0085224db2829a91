/*
 * Loads the scene table from bundled XML into the shared g_lis_Scene list and converts it to and
 * from a 14-field '#'-joined string through ES2. Start calls XML_LOAD_Scene_T2, then builds one
 * lis_SceneData entry per loaded scene. Start also sets the first of those entries, so the XML
 * must contain at least one RECORD.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class XML_DB : MonoBehaviour 
{

	//write to es2
	private void SCENE_XML_2_ES2()
	{
		
		// Writes 14 fields per scene, starting with g_lis_Scene[0], so the list must not be empty.
		// PosMapSizeH, nKillTank, strMapView, strLoadScene, MTime and EnB are not part of this
		// string.
		string szRet = g_lis_Scene[0].SceneID+"#"
		+g_lis_Scene[0].Price+"#"
		+g_lis_Scene[0].NPC_Car+"#"
		+g_lis_Scene[0].Car_LineID+"#"
		+g_lis_Scene[0].PrizeType0+"#"
		+g_lis_Scene[0].PrizeType1+"#"
		+g_lis_Scene[0].PrizeType2+"#"
		+g_lis_Scene[0].PosMapName+"#"
		+g_lis_Scene[0].PosMapSizeW.ToString(System.Globalization.CultureInfo.InvariantCulture)+"#"
		+g_lis_Scene[0].AntiSODir+"#"
		+g_lis_Scene[0].PriceT0+"#"
		+g_lis_Scene[0].PriceT1+"#"
		+g_lis_Scene[0].Price_IOS+"#"
		+g_lis_Scene[0].Price_PLAY;
		
	    for(int i = 1 ; i < g_lis_Scene.Count; i++)
		{
			// Each later scene is prefixed with '#', which leaves no trailing separator for the
			// reader's split to turn into an empty field.
			szRet  +="#"+
			g_lis_Scene[i].SceneID+"#"+
			g_lis_Scene[i].Price+"#"+
			g_lis_Scene[i].NPC_Car+"#"+
			g_lis_Scene[i].Car_LineID+"#"+
			g_lis_Scene[i].PrizeType0+"#"+
			g_lis_Scene[i].PrizeType1+"#"+
			g_lis_Scene[i].PrizeType2+"#"+
			g_lis_Scene[i].PosMapName+"#"+
			g_lis_Scene[i].PosMapSizeW.ToString(System.Globalization.CultureInfo.InvariantCulture)+"#"+
			g_lis_Scene[i].AntiSODir+"#"+
			g_lis_Scene[i].PriceT0+"#"+
			g_lis_Scene[i].PriceT1+"#"+
			g_lis_Scene[i].Price_IOS+"#"+
			g_lis_Scene[i].Price_PLAY;
		}
		// Echoes the string to the Unity console before saving it.
		print(szRet);
	    ES2.Save(szRet,"GBase_2.bytes?tag=ALL");
	}//---
	//load from es2
	private void SCENE_ES2_LOAD()
	{
		//create scene
		g_lis_Scene.Clear();
				
		string strTemp = ES2.Load<string>("GBase_2.bytes?tag=ALL&savelocation=resources");
		string[] arr_str = strTemp.Split('#');
		int nLen = arr_str.Length;
			// For example, 3 scenes give 42 fields and load 3 records, while 20 scenes are cut to
			// 9.
			int nLoad = nLen/14;
			if(nLoad > 9)
				nLoad = 9;//Define max.

			print("total scene "+nLoad);
			for(int i = 0 ; i < nLoad ; i ++)
			{
				clsScene dScene = new clsScene();
				// Scene i starts at field 14*i, matching the writer's field order. Fields that the
				// string does not carry keep their default values.
				dScene.SceneID   = int.Parse(arr_str[0+(14*i)]);
				dScene.Price   = int.Parse(arr_str[1+(14*i)]);
				dScene.NPC_Car   = arr_str[2+(14*i)];
				dScene.Car_LineID   =arr_str[3+(14*i)];
				dScene.PrizeType0   = arr_str[4+(14*i)];
				dScene.PrizeType1   = arr_str[5+(14*i)];
				dScene.PrizeType2   = arr_str[6+(14*i)];
				dScene.PosMapName   = arr_str[7+(14*i)];
				// This parse uses the invariant culture, the same as the write side.
				dScene.PosMapSizeW   = float.Parse(arr_str[8+(14*i)], System.Globalization.CultureInfo.InvariantCulture);
				dScene.AntiSODir   = int.Parse(arr_str[9+(14*i)]);
				dScene.PriceT0 = arr_str[10+(14*i)];
				dScene.PriceT1 = arr_str[11+(14*i)];
				dScene.Price_IOS = arr_str[12+(14*i)];
				dScene.Price_PLAY = arr_str[13+(14*i)];
				
				g_lis_Scene.Add(dScene);	
									
										
			}
	}//--
	//load from xml
	private void XML_LOAD_Scene_T2()
	{
		// Emptied first so that the list holds only this file's records.
		g_lis_Scene.Clear();
		
		TextAsset ta = (TextAsset)Resources.Load("xml/tlb_scenes", typeof(TextAsset));
		string text = ta.ToString();
		XMLInStream stream = new XMLInStream( text );
		// Each RECORD element becomes one clsScene in document order, and its child elements are
		// read by name through chained Content calls.
		stream.List( "RECORD", entryStream =>
		{
			int	ID, SceneID,Price,AntiSODir,EnB;					
			string NPC_Car,Car_LineID;					
			string PrizeType0,PrizeType1,PrizeType2;					
			string PosMapName;	
			float PosMapSizeW,PosMapSizeH;		
			string PriceT0,PriceT1,Price_IOS,Price_PLAY;
			int KillTanks,MTime;
			string strMapView,strLoadScene;
			
			entryStream.Content( "ID", out    	ID		).
				Content( "SceneID", out    	SceneID		).
				Content( "Price", out    	Price		).			
				Content( "EnB", out    	EnB		).	
				Content( "NPC_Car", out    	NPC_Car		).							
				Content( "Car_LineID", out    	Car_LineID		).	
				Content( "PrizeType0", out    	PrizeType0		).	
				Content( "PrizeType1", out    	PrizeType1		).	
				Content( "PrizeType2", out    	PrizeType2		).	
				Content( "PosMapName", out    	PosMapName		).	
				Content( "PosMapSizeW", out    	PosMapSizeW		).	
				Content( "PosMapSizeH", out    	PosMapSizeH		).	
				Content( "AntiSODir", out    	AntiSODir		).	
				Content( "PriceT0", out  PriceT0		).
				Content( "PriceT1", out  PriceT1		).
				Content( "Price_IOS", out   Price_IOS		).
				Content( "Price_PLAY", out   Price_PLAY		).
				Content( "KillTanks", out   KillTanks		).
				Content( "MapView", out   strMapView		).
				Content( "LoadScene", out   strLoadScene		).
				Content( "MTime", out   MTime		);
				
				
			
			
			clsScene dScene = new clsScene();

			dScene.SceneID        	= SceneID;
			dScene.Price    		= Price;
			dScene.EnB 				= EnB;
			// EnB_origin holds the XML value, which Reset_EnB in Start copies back into EnB.
			dScene.EnB_origin 		= EnB;
			dScene.NPC_Car       	= NPC_Car;
			dScene.Car_LineID       = Car_LineID;
			dScene.PrizeType0    	= PrizeType0;
			dScene.PrizeType1    	= PrizeType1;
			dScene.PrizeType2    	= PrizeType2;
			dScene.PosMapName    	= PosMapName;
			dScene.PosMapSizeW    	= PosMapSizeW;
			dScene.PosMapSizeH    	= PosMapSizeH;
			dScene.AntiSODir    	= AntiSODir;
			dScene.PriceT0    		= PriceT0;
			dScene.PriceT1    		= PriceT1;
			dScene.Price_IOS    	= Price_IOS;
			dScene.Price_PLAY    	= Price_PLAY;
			dScene.nKillTank    	= KillTanks;
			dScene.strMapView    	= strMapView;
			dScene.strLoadScene    	= strLoadScene;
			dScene.MTime    = MTime;			
			
			g_lis_Scene.Add(dScene);					
			
		});						
	}//--
	
}//
