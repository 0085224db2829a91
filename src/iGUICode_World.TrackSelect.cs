/*
 * Drives the world menu's track select, car select, rank window, setup toggles and buy-quantity
 * panel. The selected track index is global value 51 in XML_DB.g_lis_GV_I. The previous, next and
 * slider handlers change that index, clamp it to lis_SceneData and call sel_track_show_map to
 * refresh labels, map texture, lock state and arrow images. The rank window hides its rows and
 * starts a GetIndvDailyTotal coroutine picked by global value 24. Update_Rank_Input_UI shows one
 * of two label groups according to g_n_Rank_Input_Type. The NewLevel coroutines load a level
 * asynchronously and feed its progress to a bar each frame.
 */
using UnityEngine;
using System.Collections;	// using for wait <- IEnumerator
using System.Xml.Serialization;
using System;
using FreakyFramework;
using System.Text.RegularExpressions;	// for check e-mail 
using Facebook;
using System.Collections.Generic;
using Facebook.MiniJSON;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
	// 
	// Select Track to and Display data
	private void sel_track_show_map() {
		int nIdx = g_nTrackStart;
		// The index from global value 51 goes straight into g_lis_Scene and lis_SceneData, so it
		// must lie within both lists.
		nIdx = (int) XML_DB.g_lis_GV_I[51].nValue;
		// GV(51) store sel Track
		//		
		image108.setEnabled(true);
		// All four arrow images are turned on first, and the edge checks below turn off only the
		// pair that cannot move further.
		image109.setEnabled(true);
		image262.setEnabled(true);
		image263.setEnabled(true);

		// At index 0 the pair 108/262 hides, and at the last index (Count - 1) the pair 109/263
		// hides. With a single scene both pairs hide.
		if (nIdx == 0) {
			image108.setEnabled(false); 
			image262.setEnabled(false); 
		}
		if (nIdx >= XML_DB.lis_SceneData.Count - 1) {
			image109.setEnabled(false);
			image263.setEnabled(false);
		}

		string sMapPath;
		string[] words;
		string sTail;
		string sAr = "none";
		// sAr depends on position within groups of six tracks. Indices 0-2 take text 2 of label20
		// and indices 3-5 take text 3; for example 8 % 6 = 2 gives text 2, and 10 % 6 = 4 gives
		// text 3.
		if ((nIdx % 6) < 3) { sAr = XML_Get_ITEM_Text("label20", 2);  
		} 
		else {
			sAr = XML_Get_ITEM_Text("label20", 3);
		}
		// GO2_mode picks which panel's labels are filled (1, 2 or 3). Any other value leaves the
		// labels as they were, but the map and lock state below are still refreshed.
		if ((int) XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 1) {
			label21.label.text = XML_Get_ITEM_Text("label21", 0) + " ( " + XML_DB.g_lis_Scene[nIdx].nKillTank + " ) ";
			// The shown track number is one-based, so index 0 displays as 1.
			label20.label.text = XML_Get_ITEM_Text("label20", 0) + " : " + ((int) XML_DB.g_lis_GV_I[51].nValue + 1).ToString();
		}
		else if ((int) XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 2) {
			label26.label.text = XML_Get_ITEM_Text("label26", 0) + " : " + XML_Get_ITEM_Text("label20", 1) + " " + ((int) XML_DB.g_lis_GV_I[51].nValue + 1).ToString() + "  " + sAr;
			// A zero nScore2 counts as no record and shows dashes. Any other value is formatted by
			// Int_2_Time.
			if (XML_DB.lis_SceneData[nIdx].nScore2 != 0 ) {
				label29.label.text = XML_DB.Int_2_Time(XML_DB.lis_SceneData[nIdx].nScore2);
			} else {
				label29.label.text = " - - - ";
			}
			// PrizeType1 must contain at least one '_'; otherwise words[1] is out of range. The
			// first part gets "M" appended and the second part goes to label32.
			words =  XML_DB.g_lis_Scene[nIdx].PrizeType1.Split('_');
			label31.label.text = words[0]+"M";
			sTail = XML_Get_ITEM_Text("LB_T_32", 0);	
			label32.label.text = sTail + ": " +  words[1];
		}
		else if ((int) XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 3) {
			label33.label.text = XML_Get_ITEM_Text("label33", 0) + " : " + XML_Get_ITEM_Text("label20", 1) + " " + ((int) XML_DB.g_lis_GV_I[51].nValue + 1).ToString() + "  " + sAr;
			if (XML_DB.lis_SceneData[nIdx].nScore3 != 0 ) {
				label35.label.text = XML_DB.Int_2_Time(XML_DB.lis_SceneData[nIdx].nScore3);
			} else {
				label35.label.text = " - - - ";
			}
			// PrizeType2 is split the same way, but its parts are used in the other order:
			// words[1] goes to label36 and words[0] to label37.
			words =  XML_DB.g_lis_Scene[nIdx].PrizeType2.Split('_');
			sTail = XML_Get_ITEM_Text("LB_T_36", 0);	
			label36.label.text = sTail + ": " +  words[1];
			sTail = XML_Get_ITEM_Text("LB_T_37", 0);	
			label37.label.text = sTail + ": " +  words[0];
		}

		// Resources.Load returns null when no asset exists at "map/" plus strMapView, and image115
		// then gets a null texture.
		sMapPath = "map/" + XML_DB.g_lis_Scene[nIdx].strMapView;
		image115.image = Resources.Load(sMapPath) as Texture;

		nIdx = (int) XML_DB.g_lis_GV_I[51].nValue;
		// A locked scene (nLock == 1) shows image104 and, in the next block, disables button16. An
		// unlocked scene hides image104 and enables button16.
		if (XML_DB.lis_SceneData[nIdx].nLock == 1) {
			image104.setEnabled(true);
		} else {
			image104.setEnabled(false);
		}
		
		
		nIdx = (int) XML_DB.g_lis_GV_I[51].nValue;
		if (XML_DB.lis_SceneData[nIdx].nLock == 1) {
			button16.setEnabled(false);
		} else { 
			button16.setEnabled(true);
		}	
		// Update CoinMoney again
		Update_Label_money_now();

		
		
	}
	
	/// <summary>
	/// Only plays sound effect 0.
	/// </summary>
	public void image5_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
	}
	public void image8_Click (iGUIImage caller)
	{
		Buy_Car();
	}
	// Function for Select Level
	IEnumerator NewLevel(int _nLevel) {
		// Hides container15 and shows container22, then each frame copies async.progress (0 to 1)
		// as a percent into progressBar1; for example, 0.45 becomes 45. The loop stops once isDone
		// is true.
		AsyncOperation async = Application.LoadLevelAsync(_nLevel);
		container15.setEnabled(false);
		container22.setEnabled(true);
		while (!async.isDone) {
			float fRate = async.progress * 100.0f;
			progressBar1.value = (int) fRate ;
			yield return null;
		}
	}
	/// <summary>
	/// Same as the int overload, except the level is looked up by name.
	/// </summary>
	IEnumerator NewLevel(string _strLevel) {
		AsyncOperation async = Application.LoadLevelAsync(_strLevel);
		container15.setEnabled(false);
		container22.setEnabled(true);
		while (!async.isDone) {
			float fRate = async.progress * 100.0f;
			progressBar1.value = (int) fRate ;
			yield return null;
		}
	}

	
	// == Rank Score  Window
	private void Update_Rank_Sel_Type_Image_data() {
		
		// hide 	TotalX01
		// Disable Drop Down List "AllRecord"
		dropDownList1.passive = true;
		// The drop-down list and buttons 47-49 are made passive here, and this method never sets
		// them back.
		button47.passive = true;
		button48.passive = true;
		button49.passive = true;
		
		image233.setEnabled(true);
		label17.label.text = g_str_LB_T_17_0;
		// The scroll view returns to the top before the rows are hidden, so refilled rows start in
		// view.
		scrollView2.setVerticalScrollPosition(0);
		// Each row array must hold at least g_n_RankLimit entries. Rows are hidden here and only
		// come back when fetched data fills them.
		for (int i = 0 ; i < g_n_RankLimit; i++) {
			g_rank_iGUI_Name[i].setEnabled(false);
			g_rank_iGUImage[i].setEnabled(false);	// hide Image
			g_rank_iGUI_Value[i].setEnabled(false);	// hide Score Value
		}
		// label78 stays hidden unless case 1 or case 2 turns it back on.
		label78.setEnabled(false);
		// Global value 24 chooses the ranking. Case 0 starts no fetch, so the rows stay hidden.
		// Values outside 0-18 change nothing beyond the hiding above and the save below. The third
		// argument is base value 161 for the cases marked "going" and 171 for the others.
		switch ((int) XML_DB.g_lis_GV_I[24].nValue) {
		case 0:
			// General Score(All IN)
			break;
		case 1:
			// Combat Scope(All IN)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[155].sValue, (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 2:
			// Most Coins Earned (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[156].sValue, (string) XML_DB.g_lis_BaseValue_S[173].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 3:
			// Most Track Rank 1 (TotalX01)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 1);
			// This case passes the literal "TScenes" instead of a base value, while sharing keys
			// 170 and 171 with most other "All IN" cases.
			StartCoroutine(GetIndvDailyTotal("TScenes", (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 4:
			// Most Lap Record (TotalX01)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 2);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[172].sValue, (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 5:
			// Fastest Lap Challenge(no Record)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 3);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[199].sValue, (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 6:
			// Combat Soldier (All IN)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 4);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[149].sValue, (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 7:
			// Goto 2nd Mission Solder (All IN)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 5);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[150].sValue, (string) XML_DB.g_lis_BaseValue_S[170].sValue, (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 8:
			// Fastest Lap Record (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 3);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[159].sValue, (string) XML_DB.g_lis_BaseValue_S[160].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 9:
			// Combat Captiain (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 4);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[162].sValue, (string) XML_DB.g_lis_BaseValue_S[163].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 10:
			// Combat MAJOR (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 5);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[164].sValue, (string) XML_DB.g_lis_BaseValue_S[165].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 11:
			// Record Challenge (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 2);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[166].sValue, (string) XML_DB.g_lis_BaseValue_S[167].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 12:
			// Most Track Record (going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 1);
			StartCoroutine(GetIndvDailyTotal((string) XML_DB.g_lis_BaseValue_S[168].sValue, (string) XML_DB.g_lis_BaseValue_S[169].sValue, (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;		
		case 13:
			// Freestyle - Get Gift (Going)	
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 6);
			// Cases 13-18 pass literal key names, each pair sharing one time key. For example,
			// cases 15 and 16 both use "D_MultiTimeInt" and differ in the first key and in 161
			// versus 171.
			StartCoroutine(GetIndvDailyTotal("D_Gift", "D_GiftTimeInt", (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 14:
			// Freestyle - Get Gift (All)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 6);
			StartCoroutine(GetIndvDailyTotal("TGift", "D_GiftTimeInt", (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 15:
			// Freestyle - TimeAuto (Going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			StartCoroutine(GetIndvDailyTotal("D_Multi", "D_MultiTimeInt", (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 16:
			// Freestyle - TimeAuto (All)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			StartCoroutine(GetIndvDailyTotal("TMulti", "D_MultiTimeInt", (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		case 17:
			// Freestyle - TimeOnline (Going)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			StartCoroutine(GetIndvDailyTotal("D_MultiOnline", "D_MultiOnlineTimeInt", (string) XML_DB.g_lis_BaseValue_S[161].sValue));
			break;
		case 18:
			// Freestyle - TimeOnline (All)
			label79.label.text = XML_Get_ITEM_Text("LB_T_79", 0);
			StartCoroutine(GetIndvDailyTotal("TMultiOnline", "D_MultiOnlineTimeInt", (string) XML_DB.g_lis_BaseValue_S[171].sValue));
			break;
		}
		// StartCoroutine returns once the coroutine first yields, so this save runs before any
		// fetched data arrives.
		XML_DB.GV_Save();
	}
	
	public void image74_Click (iGUIImage caller)
	{
		// Quits the player; in the Unity editor this call has no effect.
		Application.Quit();
	}
	// Show Date block
	// Select Table - > DrawHistory 
	public void image30_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		// g_nSel moves forward one step per click. All six image pairs are hidden, then the pair
		// for the new value is shown: 1 shows 19/32 and 5 shows 23/36. At 6 no pair is shown and
		// container3 replaces container4. g_nSel is not reset here, so values above 6 show
		// nothing.
		g_nSel++;
		image18.setEnabled(false); 
		image19.setEnabled(false);
		image20.setEnabled(false);
		image21.setEnabled(false);
		image22.setEnabled(false);
		image23.setEnabled(false);
		
		image31.setEnabled(false);
		image32.setEnabled(false);
		image33.setEnabled(false);
		image34.setEnabled(false); 
		image35.setEnabled(false);
		image36.setEnabled(false);

		switch (g_nSel) {
			case 1:
			image19.setEnabled(true);
			image32.setEnabled(true);
			break;
			
		case 2:
			image20.setEnabled(true);
			image33.setEnabled(true);
			break;
		case 3:
			image21.setEnabled(true);
			image34.setEnabled(true);
			break;
		case 4:
			image22.setEnabled(true);
			image35.setEnabled(true);
			break;	
		case 5:
			image23.setEnabled(true);
			image36.setEnabled(true);
			break;	
		case 6:
			container3.setEnabled(true);
			container4.setEnabled(false);
			break;			
		}
	}
	
	// Setup mode 
	public void image52_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		// Global value 12 cycles 0, 1, 2, 0. The reset is cast to ObscuredInt because nValue has
		// that type.
		XML_DB.g_lis_GV_I[12].nValue++;
		if ((int) XML_DB.g_lis_GV_I[12].nValue > 2) {
			XML_DB.g_lis_GV_I[12].nValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)0;
		}
		setup_message_update();
	}
	public void image53_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// 0,1 
		g_nSet_Disp++;
		if (g_nSet_Disp > 1) {
			g_nSet_Disp = 0;
		}		
		setup_message_update();
	}
	
	// Get_Scenes_unlock
	private int Get_Scenes_unlock() {
		// Counts the scenes whose nLock is 0. An empty list gives 0.
		int i ;
		int t2 = 0;
		for (i = 0 ; i < XML_DB.lis_SceneData.Count; i++ ) { 
			if (XML_DB.lis_SceneData[i].nLock == 0 ) {
				t2++;
			}
		}
		return t2;
	}
	// Get_Cars_unlock
	private int Get_Cars_unlock() {
		// Counts unlocked cars the same way as Get_Scenes_unlock.
		int i ;
		int t2 = 0;
		for (i = 0 ; i < XML_DB.lis_CarData.Count; i++ ) { 
			if (XML_DB.lis_CarData[i].nLock == 0 ) {
				t2++;
			}
		}
		return t2;
	}
	// Hide Unnecessary UI and Display Necessary UI
	//
	// <!! Input Mode <- Update Inroduction
	private void Update_Rank_Input_UI() {
		// Every label in both groups is hidden first, then exactly one group is shown. Types 0, 15
		// and 25 get the score group (labels 2, 3, 52); every other type gets the before/after
		// group (labels 53 and 54). label51 is set explicitly in both branches.
		label68.setEnabled(false);
		label70.setEnabled(false);
		label72.setEnabled(false);
		label2.setEnabled(false);
		label3.setEnabled(false);
		label52.setEnabled(false);
		
		label69.setEnabled(false);
		label71.setEnabled(false);
		label53.setEnabled(false);
		label54.setEnabled(false);
		if (g_n_Rank_Input_Type == 0 || g_n_Rank_Input_Type==15 || g_n_Rank_Input_Type==25) {
			label68.setEnabled(true);
			label70.setEnabled(true);
			label72.setEnabled(true);
			label2.setEnabled(true);
			label3.setEnabled(true);
			label52.setEnabled(true);	
			label51.setEnabled(true);			
		} else {
			label69.setEnabled(true);
			label71.setEnabled(true);
			label53.setEnabled(true);
			label54.setEnabled(true);
			label51.setEnabled(false);			
		}
		
		
		
		// nBefore and nTotal stay 0 unless case 1 or case 2 fills them.
		int nBefore = 0;
		int nTotal = 0;
		image188.setEnabled(true);
		button41.setEnabled(true);
		textfield1.value = XML_DB.g_Rec_Name;
		switch (g_n_Rank_Input_Type) {
		case 0:
			label67.label.text = XML_Get_ITEM_Text("label67", 0);	// "G/D:Game Finished"
			break;
		case 1:
			label67.label.text = XML_Get_ITEM_Text("label67", 3);	// Scene: Mission Cleared 
			// The before value is one less than the current unlocked count. For example, 5
			// unlocked scenes show "4" then "5".
			nTotal = Get_Scenes_unlock();
			nBefore = nTotal - 1;
			label53.label.text = nBefore.ToString();	// Original Just what in there
			label54.label.text = nTotal.ToString();	// Original
			break;		
		case 2:
			label67.label.text = XML_Get_ITEM_Text("label67", 2);	// Car : Vehicle Unlocked		
			nTotal = Get_Cars_unlock();
			nBefore = nTotal - 1;
			label53.label.text = nBefore.ToString();	// Original Just what in there
			label54.label.text = nTotal.ToString();	// Original
			break;		
		case 3:
			label67.label.text = XML_Get_ITEM_Text("label67", 1);	// Total Cash Cont : 
			// The before value is global value 19 minus g_n_MoneyAdd_New. For example, 1200 and
			// 200 show "1000" then "1200". PostAddCoins then sends the record name and the added
			// amount.
			label53.label.text = ((int)XML_DB.g_lis_GV_I[19].nValue - g_n_MoneyAdd_New).ToString();	// Original Just what in there
			label54.label.text = XML_DB.g_lis_GV_I[19].nValue.ToString();	// Original
			StartCoroutine(PostAddCoins(XML_DB.g_Rec_Name, g_n_MoneyAdd_New));

			break;					
		case 4:
			label67.label.text = XML_Get_ITEM_Text("label67", 4);	// Track Rank 1 : 
			label53.label.text = ((int)XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue - 1).ToString();	// Original Just what in there
			label54.label.text = XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue.ToString();	// Original
			break;
		case 5:
			label67.label.text = XML_Get_ITEM_Text("label67", 5);	// Kill : 
			// Global value 47 is the increment shown here, and it is zeroed after display. Running
			// this case again therefore shows the same number as both before and after.
			label53.label.text = ((int)XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue - (int)XML_DB.g_lis_GV_I[47].nValue).ToString();	// Original Just what in there
			label54.label.text = XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue.ToString();	// Original
			XML_DB.g_lis_GV_I[47].nValue = 0;
			break;		
		case 6:
			label67.label.text = XML_Get_ITEM_Text("label67", 6);	// Car : 
			label53.label.text = ((int)XML_DB.g_lis_GV_I[45].nValue - 1).ToString();	// Original Just what in there
			label54.label.text = XML_DB.g_lis_GV_I[45].nValue.ToString();	// Original
			break;									
		////////////////////////////////////////////////
		// New Offline 
		case 15:
			label67.label.text = XML_Get_ITEM_Text("label67", 8);	// "Score:"			
			// Cases 15 and 25 share the score from NetCoreWork.g_Result_Score_Got but read
			// different global values: 42/41 for case 15 and 69/68 for case 25.
			label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
			label3.label.text = XML_DB.g_lis_GV_I[42].nValue.ToString();	// Laps
			label52.label.text = XML_DB.g_lis_GV_I[41].nValue.ToString();	// Monster/ AI Tank
			break;
		case 25:
			label67.label.text = XML_Get_ITEM_Text("label67", 9);	// "Score:"			
			label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
			label3.label.text = XML_DB.g_lis_GV_I[69].nValue.ToString();	// Laps
			label52.label.text = XML_DB.g_lis_GV_I[68].nValue.ToString();	// Monster/ AI Tank
			break;		
		}
	}
	
	// When you click in Hide Object 
	// Display track Information
	public void image179_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Acts only while the current track's nTrial is 1. Setting it to 0 and saving first means
		// a later click does nothing. It then shows container15, hides containers 11-14 and
		// refreshes the car view.
		if (XML_DB.lis_SceneData[(int) XML_DB.g_lis_GV_I[51].nValue].nTrial == 1) {
			XML_DB.lis_SceneData[(int) XML_DB.g_lis_GV_I[51].nValue].nTrial = 0;
			XML_DB.GV_Save();
			
			// Hide Button
			image179.setEnabled(false);	
		
			XML_DB.SndEffect_Play(0);
			container15.setEnabled (true);
			container11.setEnabled(false);
			container12.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);
			sel_car();
		}

	}
	
	// ----
	// Buy Quantity Down
	public void image93_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		// The quantity never drops below 1. The amount is quantity times unit price; for example,
		// 3 × 150 = 450.
		g_nBuy_Qty--;
		if (g_nBuy_Qty < 1) {
			g_nBuy_Qty = 1;	
		}
		g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
		label14.label.text = g_nBuy_Amount.ToString();
		label13.label.text = g_nBuy_Qty.ToString();

		// Buying is enabled only when the amount is within the GV 22 balance.
		if (g_nBuy_Amount <= XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue) {	// You got MONEY 
			button54.setEnabled(true);
		} else {
			button54.setEnabled(false);
		}
		

	}
	// Buy Quantity UP
	public void image94_Click (iGUIImage caller)
	{
		// No upper bound is applied to the quantity here.
		XML_DB.SndEffect_Play(0);
		//label13
		g_nBuy_Qty++;
		g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
		label14.label.text = g_nBuy_Amount.ToString();
		label13.label.text = g_nBuy_Qty.ToString();
		// Same affordability check as in image93_Click, using global value Monster_Crush.
		if (g_nBuy_Amount <= XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue) {	// You got MONEY 
			button54.setEnabled(true);
		} else {
			button54.setEnabled(false);
		}
		
		
	}
	
	// Move Select Prev Scene Map.
	//
	private void Sel_Track_Prev() {
		
		XML_DB.SndEffect_Play(0);
		
		// The index is decremented and clamped at 0 before the refresh. Afterwards the next pair
		// is forced on, and the previous pair is hidden when the index is 0 (index - 1 < 0).
		XML_DB.g_lis_GV_I[51].nValue--;
		if (XML_DB.g_lis_GV_I[51].nValue < 0) {
			XML_DB.g_lis_GV_I[51].nValue = 0;
		}
		sel_track_show_map();
		image109.setEnabled(true);
		image263.setEnabled(true);

		if (XML_DB.g_lis_GV_I[51].nValue - 1 < 0) {
			image108.setEnabled(false);
			image262.setEnabled(false);
		}
		image112.setEnabled(false);
		// The slider is one-based, so index 4 sets the slider to 5.
		intHorizontalSlider1.setValueSilent((int) XML_DB.g_lis_GV_I[51].nValue + 1);
		label178.setEnabled(false);
		image114.setEnabled(false);
		
	}
	// Move Prev Scene Map
	public void image108_Click (iGUIImage caller)
	{
		Sel_Track_Prev();
		// Scene_Action is called twice with base value 79, first paired with 80 and then with 81.
		// image109_Click does the same after moving forward.
		Scene_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[80].sValue); 
		Scene_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[81].sValue); 
	}
	// new select set
	private bool CompleteTrack_1_to_16() {
		// Returns true only if none of the first 16 scenes has nLock == 1. lis_SceneData must hold
		// at least 16 entries, or indexing fails.
		bool bComplete = true;
		for (int i = 0 ; i < 16; i++) {
			if (XML_DB.lis_SceneData[i].nLock == 1) {
				bComplete = false;
			}
		}
		if (!bComplete) {
			return false;	
		}
		return true;
	}
	
	private void Sel_Track_Slider() {
		XML_DB.SndEffect_Play(0);

		
		// The slider is one-based, so slider value 1 maps to index 0. The clamps below run only
		// after sel_track_show_map, so the slider must already be within 1..Count.
		XML_DB.g_lis_GV_I[51].nValue = intHorizontalSlider1.value - 1;
		sel_track_show_map();
		// Writes the new index to the Unity console.
		print(XML_DB.g_lis_GV_I[51].nValue);
		image108.setEnabled(true);
		image109.setEnabled(true);
		image262.setEnabled(true);
		image263.setEnabled(true);

		if ((int) XML_DB.g_lis_GV_I[51].nValue <= 0) {
			XML_DB.g_lis_GV_I[51].nValue = 0;
			image108.setEnabled(false); 
			image262.setEnabled(false);
		}
		if ((int) XML_DB.g_lis_GV_I[51].nValue >= XML_DB.lis_SceneData.Count - 1) {
			XML_DB.g_lis_GV_I[51].nValue = XML_DB.lis_SceneData.Count - 1;
			image109.setEnabled(false);
			image263.setEnabled(false);
		}
		

	}
	// Move Next Scene Map
	private void Sel_Track_Next() {
		XML_DB.SndEffect_Play(0);

		// The index is incremented and clamped to Count - 1. The slider is updated before the
		// refresh.
		XML_DB.g_lis_GV_I[51].nValue++;
		if (XML_DB.g_lis_GV_I[51].nValue >= XML_DB.lis_SceneData.Count) {
			 XML_DB.g_lis_GV_I[51].nValue = XML_DB.lis_SceneData.Count -1;
		}
		image112.setEnabled(false);
		intHorizontalSlider1.setValueSilent((int) XML_DB.g_lis_GV_I[51].nValue + 1 );
		sel_track_show_map();
		
		
		
		image108.setEnabled(true);
		image262.setEnabled(true);
		
		// The next pair hides when index + 1 reaches Count, which means the last track is
		// selected.
		if ((((int) XML_DB.g_lis_GV_I[51].nValue + 1) >= XML_DB.lis_SceneData.Count)) {
			image109.setEnabled(false);
			image263.setEnabled(false);
		}

		label178.setEnabled(false);
		image114.setEnabled(false);

	}
	
	public void image109_Click (iGUIImage caller)
	{
		Sel_Track_Next();
		Scene_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[80].sValue); 
		Scene_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[81].sValue); 

	}
	// Select Carss
	private void Car_Sel_Prev() {
		XML_DB.SndEffect_Play(0);
		
		// undisplay previous car 
		string sFind;
		// A car's tag is base value 78 followed by the selected car index, for example that prefix
		// plus "3". The old car is hidden before the index changes; otherwise the tag would name
		// the new car.
		sFind = (string) XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
		Show_Car(sFind, false);
		
		
		XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue--;
		// The index is clamped at 0, and at 0 the previous pair 142/264 is hidden. The next pair
		// is turned back on after the new car is shown.
		if ((int) XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue <= 0 ){
			XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue = 0;
			image142.setEnabled(false);
			image264.setEnabled(false);
		}
		intHorizontalSlider2.setValueSilent((int) XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue + 1);
		
		// display current car 
		sFind = (string) XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
		Show_Car(sFind, true);
		
		image143.setEnabled(true);
		image265.setEnabled(true);

		// After the new car is shown, the car UI is refreshed and the two Car_Action calls run,
		// followed by CarDetail_Display_FULL and Car_Skin_Init.
		sel_car();
		Car_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[80].sValue); 
		Car_Action((string) XML_DB.g_lis_BaseValue_S[79].sValue, (string) XML_DB.g_lis_BaseValue_S[81].sValue); 

		CarDetail_Display_FULL();
		Car_Skin_Init();
	}
	public void image142_Click (iGUIImage caller)
	{
		Car_Sel_Prev();
	}
	
	// Hide or show Car Object when you sel/chg track
	private void Show_Car(string strTag, bool _bEnable) {
		// FindWithTag returns null when no object carries the tag, and the next line then throws.
		// Only renderers are toggled, so the object itself stays active, and inactive children are
		// not included by GetComponentsInChildren.
		GameObject objCar = GameObject.FindWithTag(strTag);
		Renderer[] rendererComponents = objCar.GetComponentsInChildren<Renderer>(); 
		foreach (Renderer component in rendererComponents) {
			component.enabled = _bEnable;
		}        
	}
}
