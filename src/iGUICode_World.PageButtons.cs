/*
 * Click handlers for one game screen's iGUI buttons, images and drop-down list. Nearly every
 * handler plays sound effect 0, then changes integer values in XML_DB.g_lis_GV_I, switches
 * containers on or off or makes them passive, and calls helpers on the same class. Three threads
 * of state tie handlers together: g_str_AddCoins_PrevMenu, written when the add-coins page opens
 * and read by button40 to find the way back; GV_I[24] and dropDownList1.selectedIndex, kept in
 * step by DropDownList_TriggerAction and RankSelType_2_DropDownList; and the language flags, which
 * all go through Select_Flag_Language.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public partial class iGUICode_World : MonoBehaviour 
{


		//game page
		public void button25_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// Increment, then wrap, so the value alternates 0 and 1: 1 becomes 2, which is over 1,
			// so it is stored as 0.
			XML_DB.g_lis_GV_I[14].nValue++;
			
			if( (int)XML_DB.g_lis_GV_I[14].nValue > 1 )
			{
				XML_DB.g_lis_GV_I[14].nValue = 0;
			}
			
			// Runs after the wrap, so it only sees the final 0 or 1; no GV_Save happens in this
			// handler.
			setup_message_sound_update( true );			
		}
		
		//game page
		public void button26_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			XML_DB.g_lis_GV_I[12].nValue++;
			if ((int)XML_DB.g_lis_GV_I[12].nValue > 1)
			{
				XML_DB.g_lis_GV_I[12].nValue = 0;
			}
			setup_message_sound_update( true );
		}
		
		//game page
		public void button27_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			XML_DB.g_lis_GV_I[55].nValue++;
			
			// Unlike the two-state toggles this cycles 1, 2, 3 and never back to 0: 3 becomes 4
			// and is reset to 1, and a stored 0 steps to 1.
			if ( (int)XML_DB.g_lis_GV_I[55].nValue > 3)
			{
				XML_DB.g_lis_GV_I[55].nValue = 1;
			}
			
			// Car_Quality_Update runs before the message and sound refresh, both with the already
			// wrapped value.
			Car_Quality_Update();
			setup_message_sound_update( true );
		}
		
		public void button80_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.g_lis_GV_I[17].nValue++;

			// Three states: 0, 1, 2, then 3 wraps back to 0.
			if ((int)XML_DB.g_lis_GV_I[17].nValue > 2)
			{
				XML_DB.g_lis_GV_I[17].nValue = 0;
			}

			// The label text is looked up under "button80" by the new value, so item entries 0 to
			// 2 must exist.
			button80.label.text = XML_Get_ITEM_Text( "button80", (int)XML_DB.g_lis_GV_I[17].nValue );

			XML_DB.SndEffect_Play(0);
			// Saved at once, unlike the game page toggles above.
			XML_DB.GV_Save();
		}

		public void button81_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.g_lis_GV_I[16].nValue++;

			// Two states: 0 and 1.
			if ((int)XML_DB.g_lis_GV_I[16].nValue > 1)
			{
				XML_DB.g_lis_GV_I[16].nValue = 0;
			}

			button81.label.text = XML_Get_ITEM_Text( "button81", (int)XML_DB.g_lis_GV_I[16].nValue );

			XML_DB.SndEffect_Play(0);
			XML_DB.GV_Save();
		}

	public void button28_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Closes container7 and its two buttons before choosing which page to reopen.
		container7.setEnabled( false );
		button29.setEnabled( false );
		button89.setEnabled( false );
		
		// The ObscuredString cast lets the last page name be compared with the stored base value.
		if ( (ObscuredString)g_str_last_page == XML_DB.g_lis_BaseValue_S[129].sValue ) //map
		{
			container2.setEnabled( true );
		}
		else
		{
			container11.setEnabled( true );
			
			// Only modes 1 to 3 open a sub-page; any other mode leaves just container11 enabled.
			switch ( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue )
			{
			case 1:
				container12.setEnabled( true ); //SP
				break;
			case 2:
				container13.setEnabled( true ); //MP
				break;
			case 3:
				container14.setEnabled( true ); //MO
				break;
			}
		}
	}


	void Fight_Now()
	{
		container23.setEnabled( true );
		
		// Both values are reset and saved before the scene load starts, so the saved state already
		// holds the zeros.
		XML_DB.g_lis_GV_I[52].nValue = 0;
		
		XML_DB.g_lis_GV_I[11].nValue = 0;//for loading
		
		XML_DB.GV_Save();
		
		// GV_I[51] must be a valid index into XML_DB.g_lis_Scene; its entry gives the scene name
		// handed to NewLevel.
		int i = (int)XML_DB.g_lis_GV_I[51].nValue;
		
		string str;
		
		str = XML_DB.g_lis_Scene[i].strLoadScene;
		
		StartCoroutine( NewLevel( str ) );
	}

	public void button29_ClickUp(iGUI.iGUIButton caller)
	{	
		// Hides the banner and closes container7 before Fight_Now, which enables container23 again
		// and starts the load.
		cdo_adv_work.Act_Hide_Banner();
		
		XML_DB.SndEffect_Play(0);
		
		container7.setEnabled( false );
		
		container23.setEnabled( true );
		
		Fight_Now();
	}


		//Car page
		public void button30_ClickUp(iGUI.iGUIButton caller)
		{	
			// A locked selected car (nLock 1) makes the click do nothing: no sound, no save and no
			// page change.
			if (XML_DB.lis_CarData[ (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock == 1)
			{
				return;
			}
			
			XML_DB.SndEffect_Play(0);
			
			XML_DB.GV_Save();
			
			container15.setEnabled( false );
			
			container2.setEnabled( true ); //map page
		}

		///////

		public void button31_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// button31 and button146 both open container38 with button143 enabled; they differ
			// only in g_n_InterAdType and in that button31 also makes container11 passive.
			g_n_InterAdType = 2; //first load Admob
			
			label218.label.text = XML_Get_ITEM_Text("label218", 0);
			
			button143.setEnabled(true);
			
			container15.passive = true;
			container11.passive = true;
			
			container38.setEnabled( true );
			
		}
		
		public void button146_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			label218.label.text = XML_Get_ITEM_Text("label218", 0);
			
			g_n_InterAdType = 5; //GDT
			
			button143.setEnabled(true);
			
			container15.passive = true;
			
			container38.setEnabled( true );
		}
		
		public void button143_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// Cleared before the interstitial is started and shown, so a true value seen later was
			// set after this click.
			g_b_Adv_Click_Done = false;
			
			cdo_adv_work.Act_Start_InterAd();
			
			cdo_adv_work.Act_Show_InterAd();
		}
		
		
		public void button144_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// Both containers are made active again, even when the page was opened by button146,
			// which only made container15 passive.
			container15.passive = false;
			container11.passive = false;
			
			container38.setEnabled( false );
		}
		

		//Car page
		public void button32_ClickUp(iGUI.iGUIButton caller)
		{
			// At warning level 2 or above the click is ignored before any sound plays.
			if (g_nRec_Device_Warn_Level >= 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			XML_DB.SndEffect_Play(0);
			
			Update_Label_money_now();	
			
			// Records which page opened the add-coins page; button40 matches this string to make
			// that page active again.
			g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[78].sValue;
			
			container15.passive = true;
			
			container21.setEnabled( true );	
			
			// All five buy buttons and label125 are first reset to the ready state, then flipped
			// back below if billing is not ready, so each opening starts from a known state.
			button35.passive = false;
			button36.passive = false;
			button37.passive = false;
			button38.passive = false;
			button39.passive = false;
			
			label125.setEnabled( false );
			
			if ( g_b_BillReady == false )
			{
				button35.passive = true;
				button36.passive = true;
				button37.passive = true;
				button38.passive = true;
				button39.passive = true;
				
				label125.setEnabled( true );
				
			}
		}
		
		
		public void button33_ClickUp(iGUI.iGUIButton caller)
		{
			RTSCam.g_b_AllowRot = true;
			
			XML_DB.SndEffect_Play(0);
			
			container2.setEnabled(true);
			
			container9.setEnabled(false);
			container10.setEnabled(false);
		}
		
		public void button34_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
	
			// Every container is made passive, then container29 alone is made active and shown.
			g_nAdvSelPage = 1;
			
			Set_All_Container_Passive( true );
			
			container29.setEnabled( true );
			container29.passive = false;
			
			// With the ad source disabled, button83 is hidden.
			if (g_b_Disable_Admob == true )
			{
				button83.setEnabled(false);
			}
			
			// Ticks count 100 ns units, so dividing by TicksPerSecond gives whole seconds, which is
			// compared with the seconds stored in GV_LG[0]. For example, stored 1000 and now 1031
			// gives 31 > 30, so button83 becomes active. Within 30 seconds this line leaves the
			// button as it was.
			if ( ( DateTime.Now.Ticks / TimeSpan.TicksPerSecond - (long)XML_DB.g_lis_GV_LG[0].lValue ) > 30 )
			{
				button83.passive = false;
			}
		}
		
		void GoogleIAB_Purchase(string _strProductID)
		{
		}
		
		
		void IOS_IAP_Purchase(string _strProductID)
		{
		}
		
		public void button35_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// Unlike button32, which stops at level 2 or above, these five handlers stop only at
			// exactly 2 and play the sound before checking.
			if (g_nRec_Device_Warn_Level == 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			// All five buttons only raise g_b_AddValueNow; nothing in these handlers tells them
			// apart.
			g_b_AddValueNow = true;
		}
		
		public void button36_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if (g_nRec_Device_Warn_Level == 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			g_b_AddValueNow = true;
		}
		
		
		public void button37_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if (g_nRec_Device_Warn_Level == 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			g_b_AddValueNow = true;
		}
		
		
		public void button38_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			if (g_nRec_Device_Warn_Level == 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			g_b_AddValueNow = true;
		}
		
		public void button39_ClickUp(iGUI.iGUIButton caller)
		{
			
			XML_DB.SndEffect_Play(0);
			
			if (g_nRec_Device_Warn_Level == 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			g_b_AddValueNow = true;
		}
		
		public void button40_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// The add-coins page closes first; then the stored previous page is matched in order
			// and the first match is made active and returns.
			container21.setEnabled( false );
			
			// Set by button43, so closing returns to the container20 page.
			if ((ObscuredString)g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[115].sValue)
			{
				container20.passive = false;
				return;
			}
			
			if ((ObscuredString)g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[121].sValue)
			{
				container9.passive = false;
				return;
			}
			
			if ((ObscuredString)g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[122].sValue)
			{
				
				sel_track_show_map();
				container11.passive = false;
				return;
			}
			
			// Set by button32: the car list is rebuilt and container15 made active. If no entry
			// matches, the page left behind stays passive.
			if ((ObscuredString)g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[78].sValue)
			{
				
				sel_car();
				container15.passive = false;
				return;
			}
			
		}
		
		void Test_Function()
		{
			
		}

		//Car page buy or play
		public void button41_ClickUp(iGUI.iGUIButton caller)
		{	
			
			// The button is disabled at the start, and stays disabled when the name check below
			// returns early.
			button41.setEnabled(false);
			
			XML_DB.SndEffect_Play(0);
			
			image203.setEnabled( false );
			
			// The text is stored in g_Rec_Name before the length check, so a rejected name is
			// still kept there.
			XML_DB.g_Rec_Name = textfield1.value;
			
			// Names of 3 to 12 characters pass: "ab" (2) returns, and a 13-character name also
			// returns.
			if ( (XML_DB.g_Rec_Name.Length < 3) || (XML_DB.g_Rec_Name.Length > 12) )
			{
				return;
			}
			
			
			Update_Label_money_now();

			
			// The car and scene actions run for both base value pairs before any score is posted.
			Car_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue ); //unlock_Times
			
			Car_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue ); //finish_times
			
			Scene_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue );

			Scene_Action( (string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue ); 
			
			// g_n_Rank_Input_Type picks what is posted: 0 posts through PostScoreT3 with the
			// selected car, 1 to 5 post through PostIndiv with a category name from
			// BaseValue_S[116] to [120], and 6, 15 and 25 use literal category names.
			if (g_n_Rank_Input_Type == 0)
			{				
				button41.setEnabled(false);
								
				StartCoroutine( PostScoreT3( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (int)XML_DB.g_lis_GV_I[18].nValue, (int)XML_DB.g_lis_GV_I[31].nValue, (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 1)
			{
				// The count returned by Get_Scenes_unlock is posted as the score for this
				// category.
				int i = Get_Scenes_unlock();
				
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[116].sValue, i, (int)XML_DB.g_lis_GV_I[30].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 2)
			{
				int i = Get_Cars_unlock();
				
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[117].sValue, i, (int)XML_DB.g_lis_GV_I[29].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 3)
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[118].sValue, (int)XML_DB.g_lis_GV_I[19].nValue, (int)XML_DB.g_lis_GV_I[26].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 4)
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[119].sValue, (int)XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue, (int)XML_DB.g_lis_GV_I[27].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 5)
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[120].sValue, (int)XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue, (int)XML_DB.g_lis_GV_I[28].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 6) //gift
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, "gift", (int)XML_DB.g_lis_GV_I[45].nValue, (int)XML_DB.g_lis_GV_I[46].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 15) //multi
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, "multi", (int)XML_DB.g_lis_GV_I[42].nValue, (int)XML_DB.g_lis_GV_I[41].nValue ) );
			}
			else if (g_n_Rank_Input_Type == 25) //multiOnline
			{
				StartCoroutine( PostIndiv( (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue, XML_DB.g_Rec_Name, "multiOnline", (int)XML_DB.g_lis_GV_I[69].nValue, (int)XML_DB.g_lis_GV_I[68].nValue ) );
			}
			
			// Saved for every input type, including values that match no branch and post nothing.
			XML_DB.GV_Save();
		}	
		
		public void button44_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			// Sets GV_I[24] directly without moving dropDownList1; RankSelType_2_DropDownList has
			// no list entry for 0, so this value never maps back onto the list.
			XML_DB.g_lis_GV_I[24].nValue = 0;
			 
			Update_Rank_Sel_Type_Image_data();			
		}
		
		public void button45_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			XML_DB.g_lis_GV_I[24].nValue = 1;
			 
			Update_Rank_Sel_Type_Image_data();			
		}
		
		public void button46_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			XML_DB.g_lis_GV_I[24].nValue = 2;
			 
			Update_Rank_Sel_Type_Image_data();			
		}
		
		public void button47_ClickUp(iGUI.iGUIButton caller)
		{	
			// Stepping down always leaves room to step up again, so button48 is enabled first.
			button48.setEnabled(true);
				--dropDownList1.selectedIndex; 

				// Clamped at the first option: index 0 steps to -1, is set back to 0, and button47
				// is disabled.
				if (dropDownList1.selectedIndex < 0 )
				{
					dropDownList1.selectedIndex = 0;
					
					button47.setEnabled(false);
				}
			
			XML_DB.SndEffect_Play(0);

			// Applies the new index to GV_I[24] and refreshes both step buttons.
			DropDownList_TriggerAction();	
			
		}
		
		public void button48_ClickUp(iGUI.iGUIButton caller)
		{	
			button47.setEnabled(true);
				++dropDownList1.selectedIndex; 

				// 17 is the last of the 18 options filled by Change_Drop_Down_List_Text: index 17
				// steps to 18, which is clamped back to 17.
				if (dropDownList1.selectedIndex >= 17 )
				{
					button48.setEnabled(false);
					dropDownList1.selectedIndex = 17;
				}
			
			XML_DB.SndEffect_Play(0);
			
			DropDownList_TriggerAction();	
		}
		
		public void button49_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			// Re-applies the current list index without moving it.
			DropDownList_TriggerAction();
		}
		
		public void button58_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			// Value 6 is also what list index 10 gives, and value 7 what index 11 gives, so these
			// buttons and the list can select the same ranking.
			XML_DB.g_lis_GV_I[24].nValue = 6;
			
			Update_Rank_Sel_Type_Image_data();
		}
		
		public void button59_ClickUp(iGUI.iGUIButton caller)
		{	
			XML_DB.SndEffect_Play(0);
			
			XML_DB.g_lis_GV_I[24].nValue = 7;
			
			Update_Rank_Sel_Type_Image_data();
		}
		
		//new_buycar
		public void button42_ClickUp(iGUI.iGUIButton caller)
		{		
			// Turns camera rotation back on before returning to the map page.
			RTSCam.g_b_AllowRot = true;

			XML_DB.SndEffect_Play(0);
	
			container20.setEnabled( false );
	
			container2.setEnabled( true ); //map page
		}
		
		//new_buycar
		public void button43_ClickUp(iGUI.iGUIButton caller)
		{
			// Same as button32, but it records the BaseValue_S[115] page and makes container20
			// passive.
			if (g_nRec_Device_Warn_Level >= 2) //  1 is prefixing, 2 is setting
			{
				return;
			}
			
			XML_DB.SndEffect_Play(0);
			
			Update_Label_money_now();	
			
			g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[115].sValue;
			
			container20.passive = true;
			
			container21.setEnabled( true );	
			
			button35.passive = false;
			button36.passive = false;
			button37.passive = false;
			button38.passive = false;
			button39.passive = false;
			
			label125.setEnabled( false );
			
			if ( g_b_BillReady == false )
			{
				button35.passive = true;
				button36.passive = true;
				button37.passive = true;
				button38.passive = true;
				button39.passive = true;
				
				label125.setEnabled( true );
				
			}
		}
		
		public void button50_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			container10.setEnabled(true);
			
			// Each of button50 to button53 opens the detail page for a fixed item slot from 0 to
			// 3.
			setup_shop_item_detail_show( 0 );
		}
		
		public void button51_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			container10.setEnabled(true);
			
			setup_shop_item_detail_show( 1 );
		}
		
		public void button52_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			container10.setEnabled(true);
			
			setup_shop_item_detail_show( 2 );
		}
		
		public void button53_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			container10.setEnabled(true);
			
			setup_shop_item_detail_show( 3 );
		}
		
		public void button54_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// The buy runs before the detail page closes; button55 closes the page the same way
			// without buying.
			Shop_Buy_Item();
			
			container9.passive = false;
			container10.setEnabled(false); 
		}
		
		public void button55_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			container9.passive = false;
			container10.setEnabled(false);
		}
		
		
		//setup
		
		
		public void button56_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			// Two states: 0 and 1.
			XML_DB.g_lis_GV_I[34].nValue++;

			if ( (int)XML_DB.g_lis_GV_I[34].nValue > 1)
			{
				XML_DB.g_lis_GV_I[34].nValue = 0;
			}
			
			setup_message_sound_update( true );
		}
		
	

		
		public void button57_ClickUp(iGUI.iGUIButton caller)
		{
			// Cleared on every click, including when the share is not attempted.
			g_b_Adv_Click_Down = false;
			
			XML_DB.SndEffect_Play(0);
			
			// Only the case with no network at all is caught here; any reachable network goes on
			// to the share call.
			if (Application.internetReachability == NetworkReachability.NotReachable )
           {
				button57.label.text = XML_Get_ITEM_Text("button57", 1); // no connection		   
				
				return;
			}
			
			 // The label shows item 0 while sharing and item 1 when there is no network.
			 button57.label.text = XML_Get_ITEM_Text("button57", 0); //loading		   
			
			cdo_fb_work.ShareMessage(XML_DB.g_n_PlatformID);
		}
		
		private void Change_Drop_Down_List_Text()
		{
			// Fills exactly 18 options from DDL_T_1 entries 0 to 17, so the list must hold at
			// least 18 options.
			for (int i = 0; i<18 ; i++ )
			{
				this.dropDownList1.options[i].text = XML_Get_ITEM_Text("DDL_T_1", i);
			}
		}
		
		private void DropDownList_TriggerAction()
		{
			// Maps list position to ranking type in a non-numeric order, for example index 5 gives
			// 2 and index 14 gives 1; RankSelType_2_DropDownList is the exact inverse for values 1
			// to 18, and an index outside 0 to 17 leaves GV_I[24] unchanged.
			switch (dropDownList1.selectedIndex)
			{
				case 0:
					XML_DB.g_lis_GV_I[24].nValue = 8;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 1:
					XML_DB.g_lis_GV_I[24].nValue = 9;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 2:
					XML_DB.g_lis_GV_I[24].nValue = 10;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 3:
					XML_DB.g_lis_GV_I[24].nValue = 11;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 4:
					XML_DB.g_lis_GV_I[24].nValue = 12;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 5:
					XML_DB.g_lis_GV_I[24].nValue = 2;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 6:
					XML_DB.g_lis_GV_I[24].nValue = 13;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 7:
					XML_DB.g_lis_GV_I[24].nValue = 15;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 8:
					XML_DB.g_lis_GV_I[24].nValue = 17;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 9:
					XML_DB.g_lis_GV_I[24].nValue = 5;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 10:
					XML_DB.g_lis_GV_I[24].nValue = 6;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 11:
					XML_DB.g_lis_GV_I[24].nValue = 7;
					Update_Rank_Sel_Type_Image_data();	
					break;					
				case 12:
					XML_DB.g_lis_GV_I[24].nValue = 4;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 13:
					XML_DB.g_lis_GV_I[24].nValue = 3;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 14:
					XML_DB.g_lis_GV_I[24].nValue = 1;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 15:
					XML_DB.g_lis_GV_I[24].nValue = 14;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 16:
					XML_DB.g_lis_GV_I[24].nValue = 16;
					Update_Rank_Sel_Type_Image_data();	
					break;
				case 17:
					XML_DB.g_lis_GV_I[24].nValue = 18;
					Update_Rank_Sel_Type_Image_data();	
					break;
			}

			//--- for if condition
			if (dropDownList1.selectedIndex == 0 )
			{
				button47.setEnabled(false);
				button48.setEnabled(true);
			}
			else if (dropDownList1.selectedIndex == 17 )
			{
				button47.setEnabled(true);
				button48.setEnabled(false);
			}
		}
		
		private void RankSelType_2_DropDownList()
		{
			// The inverse of DropDownList_TriggerAction: value 18 selects index 17 and value 17
			// selects index 8. Value 0, or anything above 18, leaves the index unchanged.
			switch ((int)XML_DB.g_lis_GV_I[24].nValue)
			{
					case 0:
						break;
					case 1:
						dropDownList1.selectedIndex = 14;
						break;
					case 2:
						dropDownList1.selectedIndex = 5;
						break;
					case 3:
						dropDownList1.selectedIndex = 13;
						break;
					case 4:
						dropDownList1.selectedIndex = 12;
						break;
					case 5:
						dropDownList1.selectedIndex = 9;
						break;
					case 6:
						dropDownList1.selectedIndex = 10;
						break;
					case 7:
						dropDownList1.selectedIndex = 11;
						break;
					case 8:
						dropDownList1.selectedIndex = 0;
						break;
					case 9:
						dropDownList1.selectedIndex = 1;
						break;
					case 10:
						dropDownList1.selectedIndex = 2;
						break;
					case 11:
						dropDownList1.selectedIndex = 3;
						break;
					case 12:
						dropDownList1.selectedIndex = 4;
						break;
					case 13:
						dropDownList1.selectedIndex = 6;
						break;
					case 14:
						dropDownList1.selectedIndex = 15;
						break;
					case 15:
						dropDownList1.selectedIndex = 7;
						break;
					case 16:
						dropDownList1.selectedIndex = 16;
						break;
					case 17:
						dropDownList1.selectedIndex = 8;
						break;
					case 18:
						dropDownList1.selectedIndex = 17;
						break;
			}
		}
		
		
		public void dropDownList1_ValueChange(iGUI.iGUIDropDownList caller)
		{
			// Fires when the user picks from the list and runs the same mapping as the step
			// buttons.
			XML_DB.SndEffect_Play(0);
			
			DropDownList_TriggerAction();
			
		}
		
		
		//button close game
		public void button60_ClickUp(iGUI.iGUIButton caller)
		{
			XML_DB.SndEffect_Play(0);
			
			//for force update
			if (g_n_ForceClose == 2 )
			{
				Application.Quit();
				
				return;
			}
			
			//for version update
			if (g_str_Version_Status == "upgrade" )
			{
				Application.Quit();
				
				return;
			}
			else
			{
				Set_All_Container_Passive( false );
				container24.setEnabled( false );
				
				cdo_adv_work.Act_Show_Banner();
				return;
			}
			
		}
		
		public void image40_Click(iGUI.iGUIImage caller)
		{

		}
		
		public void image41_Click(iGUI.iGUIImage caller)
		{
			
		}
		
		void Select_Flag_Language(string _strLang)
		{
			// All twelve flags are dimmed to 0.35 first, then only the chosen one is raised to
			// full opacity; an unknown code leaves all of them dimmed but is still stored and
			// applied.
			image43.setOpacity( 0.35f );
			image44.setOpacity( 0.35f );
			image45.setOpacity( 0.35f );
			image46.setOpacity( 0.35f );
			image47.setOpacity( 0.35f );
			image50.setOpacity( 0.35f );
			image70.setOpacity( 0.35f );
			image75.setOpacity( 0.35f );
			image76.setOpacity( 0.35f );
			image270.setOpacity( 0.35f );
			image271.setOpacity( 0.35f );
			image272.setOpacity( 0.35f );

			g_str_Lang = _strLang;
			
			switch (_strLang)
			{
				case "ENG":
					
					image43.setOpacity( 1.0f );
					
					break;
				case "RUS":
					
					image44.setOpacity( 1.0f );
					
					break;
				case "THAI":
					
					image45.setOpacity( 1.0f );
					
					break;
				case "IND":
					
					image46.setOpacity( 1.0f );
					
					break;
				case "BIG5":
					
					image47.setOpacity( 1.0f );
					
					break;
				case "GB":
					
					image50.setOpacity( 1.0f );
					
					break;
				case "SPA":
					
					image70.setOpacity( 1.0f );
					
					break;
				case "KOR":
					
					image75.setOpacity( 1.0f );
					
					break;
				case "JAP":
					
					image76.setOpacity( 1.0f );
					
					break;
				case "GER":
					
					image270.setOpacity( 1.0f );
					
					break;					
				case "FRE":
					
					image271.setOpacity( 1.0f );
					
					break;
				case "TUR":
					
					image272.setOpacity( 1.0f );
					
					break;
			}

			// The code is stored both on this class and in XML_DB before the language and
			// add-coins label refreshes run.
			XML_DB.g_str_Lang = _strLang;
			
			Language_Update();
			
			AddCoins_Label_Update();
		}
		
		public void image43_Click(iGUI.iGUIImage caller)
		{
			// Each flag image passes one fixed language code; the sound plays before the switch.
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "ENG" );
		}
		
		public void image44_Click(iGUI.iGUIImage caller)
		{		
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "RUS" );
		}
		
		public void image45_Click(iGUI.iGUIImage caller)
		{	
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "THAI" );
		}
		
		public void image46_Click(iGUI.iGUIImage caller)
		{	
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "IND" );
		}
		
		public void image47_Click(iGUI.iGUIImage caller)
		{	
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "BIG5" );
		}
		
		public void image50_Click(iGUI.iGUIImage caller)
		{	
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "GB" );
		}
		
		public void image70_Click(iGUI.iGUIImage caller)
		{	
			XML_DB.SndEffect_Play(0);
			Select_Flag_Language( "SPA" );
		}														
}
