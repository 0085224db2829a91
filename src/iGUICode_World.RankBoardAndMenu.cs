/*
 * Loads and shows the ranking board and routes the main-menu buttons. GetIndvDailyTotal is a
 * coroutine that posts a form to g_GetIndvDailyTotalUrl, splits the reply into name/score/car
 * triples in lis_RankData, and hands them to Update_SV_Content for display on the row widgets.
 * IGUI_ITEM_Binding fills the four ten-slot row arrays, Create_Dynam_UI_One_Per_Frame lays those
 * widgets out one per call, and Update_SV_Content writes into them, so the arrays must be bound
 * before either runs. The ClickUp handlers mostly play sound 0, disable one container and enable
 * another, and read or write shared XML_DB.g_lis_GV_I values. Language_Update and the
 * Update_Direct_* methods reapply localized text and font sizes from g_lis_Lang.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// The three parameters become form fields, and field names come from XML_DB.g_lis_BaseValue_S
	/// entries 130 to 135.
	/// </summary>
	IEnumerator GetIndvDailyTotal(string _Type , string _TypeTime , string _TypeGet ) {
		// image201 is turned back on only when the reply is empty, so it stays hidden after an
		// "Empty" or data reply.
		image201.setEnabled(false);


		// Sends GV_I[32] less eight hours (8*3600 = 28800 s); a stored value of 100000 is sent as
		// 71200.
		int nBaseTimeStart = (int)XML_DB.g_lis_GV_I[32].nValue  - 8*3600 ; 


		string sTT = string.Empty ;
		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S[130].sValue, g_n_RankLimit);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[131].sValue,  _TypeGet);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[132].sValue,  _Type);
		// This field's value is also read from the string table, entry 157, not from a parameter.
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[133].sValue, (string)XML_DB.g_lis_BaseValue_S[157].sValue); 
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[134].sValue, _TypeTime);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[135].sValue, nBaseTimeStart);
		
		HTTP.Request www = new HTTP.Request( (string)g_GetIndvDailyTotalUrl, form );
		
		// The coroutine is suspended here until the request finishes, so everything below runs on
		// a later frame.
		yield return www.Send();
		
		// image233 is hidden whatever the reply turns out to be.
		image233.setEnabled(false);
		
		
		if (www.response.Text == string.Empty) {
			image201.setEnabled(true);
		}else if ( www.response.Text == "Empty") {
			
			label17.label.text = g_str_LB_T_17_2 ; 
		}else{
			label17.label.text = g_str_LB_T_17_2 ; 
			g_nCreateCount = 0;	
			// Tabs and newlines both split, so every record yields three tokens in a row;
			// "A\t120\t3\nB\t80\t5" gives six tokens and two records.
			string[] arr = www.response.Text.Split( new[] { '\t' , '\n'} );
			g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
			
			// Integer division drops an incomplete last record: seven tokens give two records, and
			// a trailing newline adds one empty token that is ignored the same way.
			int nCount = arr.Length/3;

			// Clearing every bUse flag first hides rows left over from a previous, longer reply.
			for (int k = 0; k <lis_RankData.Count; k++ ) {
				lis_RankData[k].bUse = false;	
			}
			
			// lis_RankData is indexed directly, so it must already hold at least nCount entries;
			// the name token is Base64-decoded by XML_DB.Convert_base642String.
			for (int k = 0; k < nCount; k++ ) {
				if ((3*k)< arr.Length) {
					lis_RankData[k].strName = XML_DB.Convert_base642String ( arr[(3*k)] );	
				}
				if ((3*k+1)< arr.Length) {
					sTT = arr[(3*k+1)];	
				}
				// int.Parse throws on a non-numeric score or car token, which ends the coroutine
				// here and skips the control re-enabling at the end.
				lis_RankData[k].nScore = int.Parse (sTT);
				if ((3*k+2)< arr.Length) {
					sTT = arr[(3*k+2)];	
				}
				lis_RankData[k].nCarPicID = int.Parse (sTT);								
				lis_RankData[k].bUse = true;	
				
			}
			
		
			// The display type comes from GV_I[24] and decides whether car images appear.
			Update_SV_Content( (int)XML_DB.g_lis_GV_I[24].nValue) ;														
		}
		
		// Runs after all three branches, so the drop-down and buttons 47 to 49 become usable again
		// for empty, "Empty" and data replies alike.
		dropDownList1.passive = false; 
		button47.passive = false; 
		button48.passive = false; 
		button49.passive = false; 
		
		
		
		
	}	
	
	/// <summary>
	/// Walks lis_RankData by index and writes into the same index of the bound row arrays, showing
	/// name and shortened score for rows with bUse set and hiding all three widgets otherwise.
	/// </summary>
	void Update_SV_Content(int _type )  {
		
		int nCarID ; 
		
		for (int i = 0; i < lis_RankData.Count; i++) {
			if (i < lis_RankData.Count ){
				
					if (lis_RankData[i].bUse ) {
						g_rank_iGUI_Name[i].setEnabled (true);
						g_rank_iGUI_Name[i].label.text = (lis_RankData[i].strName ); 

						
						// Only types 1, 2 and 10 show a car; the texture path is "car/rank_car"
						// plus the id, so id 4 loads "car/rank_car4", and a missing resource
						// leaves the image null.
						if (_type == 1 || _type == 2 || _type == 10 ) {
							g_rank_iGUImage[i].setEnabled (true);

							nCarID =  lis_RankData[i].nCarPicID  ;
							g_rank_iGUImage[i].image = Resources.Load("car/rank_car" + nCarID.ToString ()) as Texture;  
						}
						
						
						g_rank_iGUI_Value[i].setEnabled (true);
						g_rank_iGUI_Value[i].label.text = (XML_DB.Shorten_number( lis_RankData[i].nScore )); 
						
					}else{
						g_rank_iGUImage[i].setEnabled (false);
						g_rank_iGUI_Name[i].setEnabled (false);
						g_rank_iGUI_Value[i].setEnabled (false);
					}

					

					// The branch above only ever enables the image, so this second test is what
					// hides it for every other type, even on used rows.
					if (_type != 1 && _type != 2 &&  _type != 10 ) {
						g_rank_iGUImage[i].setEnabled (false);
					} 
			}
		}
	}	
	

	/// <summary>
	/// Puts the designer widgets into slots 0 to 9 of the four row arrays; each array needs at
	/// least ten slots, and Create_Dynam_UI_One_Per_Frame and Update_SV_Content both index them.
	/// </summary>
	void IGUI_ITEM_Binding() {
		g_rank_iGUImage [0] = image250 ;
		g_rank_iGUImage [1] = image251;
		g_rank_iGUImage [2] = image252;
		g_rank_iGUImage [3] = image253;
		g_rank_iGUImage [4] = image254;
		g_rank_iGUImage [5] = image255;
		g_rank_iGUImage [6] = image256;
		g_rank_iGUImage [7] = image257;
		g_rank_iGUImage [8] = image258;
		g_rank_iGUImage [9] = image259;
		
		g_rank_iGUI_Num [0] = label184;
		g_rank_iGUI_Num [1] = label185;
		g_rank_iGUI_Num [2] = label186;
		g_rank_iGUI_Num [3] = label187;
		g_rank_iGUI_Num [4] = label188;
		g_rank_iGUI_Num [5] = label189;
		g_rank_iGUI_Num [6] = label190;
		g_rank_iGUI_Num [7] = label191;
		g_rank_iGUI_Num [8] = label192;
		g_rank_iGUI_Num [9] = label193;
		
		g_rank_iGUI_Name [0] = label194;
		g_rank_iGUI_Name [1] = label195;
		g_rank_iGUI_Name [2] = label196;
		g_rank_iGUI_Name [3] = label197;
		g_rank_iGUI_Name [4] = label198;
		g_rank_iGUI_Name [5] = label199;
		g_rank_iGUI_Name [6] = label200;
		g_rank_iGUI_Name [7] = label201;
		g_rank_iGUI_Name [8] = label202;
		g_rank_iGUI_Name [9] = label203;
		
		g_rank_iGUI_Value [0] = label204;
		g_rank_iGUI_Value [1] = label205;
		g_rank_iGUI_Value [2] = label206;
		g_rank_iGUI_Value [3] = label207;
		g_rank_iGUI_Value [4] = label208;
		g_rank_iGUI_Value [5] = label209;
		g_rank_iGUI_Value [6] = label210;
		g_rank_iGUI_Value [7] = label211;
		g_rank_iGUI_Value [8] = label212;
		g_rank_iGUI_Value [9] = label213;
	}	
	
	
	
	/// <summary>
	/// Each call places one widget: g_n_UI_CreateTypeCount picks the column (0 rank number, 1 name,
	/// 2 car image, 3 value) and g_n_UI_CreateCount picks the row, so the full grid takes forty
	/// calls before g_b_DynamCreate makes later calls return at once.
	/// </summary>
	void Create_Dynam_UI_One_Per_Frame() {
		if ( g_b_DynamCreate == true ) return ; 
		
		
		int x = g_n_UI_CreateCount;
		
		Rect rect = scrollView2.getAbsoluteRect();		
		
		Vector2 Newpos;	
		if (g_n_UI_CreateTypeCount == 0) {			
			Newpos.x = rect.width * 0.019f ;
			// A row is one third of the view height, with a 0.167-row top margin; for a 300-high
			// view, row 2 sits at 16.7 + 200 = 216.7.
			Newpos.y = 0.167f * (rect.height/3.0f ) + (rect.height/3.0f ) * x  ; 
			

			// Rank numbers are one-based, so row 0 shows "1".
			g_rank_iGUI_Num[x].label.text = (x+1).ToString() ;
			g_rank_iGUI_Num[x].layer = 1;
			g_rank_iGUI_Num[x].setPosition (Newpos);
			g_rank_iGUI_Num[x].style.alignment = TextAnchor.MiddleCenter;
			g_rank_iGUI_Num[x].setDynamicFontSize ( 0.8f);
			g_rank_iGUI_Num[x].setWidth (rect.width * 0.1f ); 
			// Widget height of 0.67 row plus the 0.167 margin above leaves about the same gap
			// below, centring each widget in its row.
			g_rank_iGUI_Num[x].setHeight (rect.height /3.0f * 0.67f );
		}
		
		if (g_n_UI_CreateTypeCount == 1) {
			Newpos.x = rect.width * 0.13f ;
			Newpos.y = 0.167f * (rect.height/3.0f ) + (rect.height/3.0f ) * x  ;
			

			g_rank_iGUI_Name[x].label.text = " " ;
			
			g_rank_iGUI_Name[x].layer = 1;
			g_rank_iGUI_Name[x].setPosition (Newpos);
			g_rank_iGUI_Name [x].style.alignment = TextAnchor.MiddleLeft;
			g_rank_iGUI_Name[x].setDynamicFontSize( 0.6f);
			g_rank_iGUI_Name[x].setWidth (rect.width * 0.4f );
			g_rank_iGUI_Name[x].setHeight (rect.height /3.0f * 0.67f );
		}
		
		
		
		if (g_n_UI_CreateTypeCount == 2) {
			// Every image first gets rank_car0 until Update_SV_Content loads the real car for a
			// used row.
			g_rank_iGUImage[x].image = Resources.Load("car/rank_car0") as Texture;  

			Newpos.x = rect.width * 0.609f ;
			Newpos.y = 0.167f * (rect.height/3.0f ) + (rect.height/3.0f ) * x  ;  

			g_rank_iGUImage[x].scaleMode = ScaleMode.ScaleToFit ;
			g_rank_iGUImage[x].setPosition(Newpos);
			g_rank_iGUImage[x].setWidth (rect.width * 0.1f ); 
			g_rank_iGUImage[x].setHeight (rect.height /3.0f * 0.67f );
			
		}
		
		
		if (g_n_UI_CreateTypeCount == 3) {
			Newpos.x = rect.width * 0.6609f ;
			Newpos.y = 0.167f * (rect.height/3.0f ) + (rect.height/3.0f ) * x  ;
			

			g_rank_iGUI_Value[x].label.text = " " ;
			g_rank_iGUI_Value[x].layer = 1;
			g_rank_iGUI_Value[x].setPosition (Newpos);
			g_rank_iGUI_Value [x].style.alignment = TextAnchor.MiddleRight;
			g_rank_iGUI_Value[x].setDynamicFontSize( 0.6f);
			g_rank_iGUI_Value[x].setWidth (rect.width * 0.3f ); 
			g_rank_iGUI_Value[x].setHeight (rect.height /3.0f * 0.67f );
			
		}
		
		
		
		//----------------------------------CHANGE LIST BOX BEGIN-------------------------------------
		g_n_UI_CreateCount = g_n_UI_CreateCount + 1 ;
		// Each column advances after ten rows; when column 3 finishes, the type count reaches 4,
		// the bar is set to 100, the done flag is raised, and the return skips the progress
		// formula below.
		switch ( g_n_UI_CreateTypeCount ) {
		case 0 :
		case 1 :
			if ( g_n_UI_CreateCount >=  10 ) {
				g_n_UI_CreateTypeCount++;	
				g_n_UI_CreateCount = 0 ;
			}
			break;
		case 2 :
			if ( g_n_UI_CreateCount >=  10 ) {
				g_n_UI_CreateTypeCount++;	
				g_n_UI_CreateCount = 0 ;
				
			}
			break;
		case 3 :
			if ( g_n_UI_CreateCount >=  10 ) {
				g_n_UI_CreateTypeCount++;	
				g_n_UI_CreateCount = 0 ;
				if ( g_n_UI_CreateTypeCount >=  4 ) {
					progressBar2.value = 100.0f;		
					g_b_DynamCreate = true ;
					return	 ;	
				}
				
				
			}
			break;
		}
		
		// The bar moves from 45 through 99 while building; column 1, row 3 gives 45 + 15 + 3 = 63.
		progressBar2.value = 45 + g_n_UI_CreateTypeCount * 15+ g_n_UI_CreateCount; 
		//----------------------------------CHANGE LIST BOX END  -------------------------------------

		
	}	
	
	
	/// <summary>
	/// Opens container6 from the main menu, runs Scene_Action for both cars, copies ten item counts
	/// into the owner record, and sets up button83 unless ads are disabled.
	/// </summary>
	public void button98_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play (0);

		container2.setEnabled(false);
		container6.setEnabled(true);

		Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue );  // left car 
		Scene_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue );  // right car 

		

		
		// Whole seconds counted from DateTime ticks, compared below with the stored GV_LG[0]
		// value.
		long nTick_Now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;


		// The mapping is not in index order: Gun_S comes from GV_I[10], and the SRAM, LRCM and AMM
		// counts from GV_I[5] to GV_I[9].
		XML_DB.g_lis_Owner[0].nRec_Item_Gun_G = (int)XML_DB.g_lis_GV_I[1].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Speed = (int)XML_DB.g_lis_GV_I[2].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_G = (int)XML_DB.g_lis_GV_I[3].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Mine = (int)XML_DB.g_lis_GV_I[4].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Gun_S = (int)XML_DB.g_lis_GV_I[10].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_S = (int)XML_DB.g_lis_GV_I[5].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_G = (int)XML_DB.g_lis_GV_I[6].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_S = (int)XML_DB.g_lis_GV_I[7].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_G = (int)XML_DB.g_lis_GV_I[8].nValue ;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_S = (int)XML_DB.g_lis_GV_I[9].nValue ;



		if ( g_b_Disable_Admob == false) { // AD network show 
			
			
			
			// With an interstitial received, button83 is shown and is clickable only while
			// g_n_InterAdv_Stage is 1.
			if ( cdo_adv_work.g_n_InterReceive == 1) {
				button83.label.text= XML_Get_ITEM_Text ( "button83" , 0) ; 			
				button83.setEnabled (true);
				if ( g_n_InterAdv_Stage == 1) {
					button83.passive = false ;				
				}else{
					button83.passive = true ;				
				}
				
			}else {
				// Within 30 seconds of the stored GV_LG[0] time, only the stage is set to 2 and
				// button83 is left as it was.
				if ((nTick_Now -  (long)XML_DB.g_lis_GV_LG[0].lValue) < 30) {
					g_n_InterAdv_Stage =  2;
				}else{
					button83.passive = false ;
					button83.label.text= XML_Get_ITEM_Text ( "button83" , 0) ; 			
					button83.setEnabled (true);
					
				}
			}			

			
		}		
		
		
		
		// The slider is one-based against GV_I[51], so a stored 0 shows as 1; button16 uses the
		// same value as a lis_SceneData index.
		intHorizontalSlider1.setValueSilent (   (int)XML_DB.g_lis_GV_I[51].nValue + 1 );
		
		
		
		
	}	
	/// <summary>
	/// Opens container9 and fills the level, effect and price labels for three items whose levels
	/// are read from GV_I[73] to GV_I[75].
	/// </summary>
	public void button4_ClickUp( iGUIButton caller ) {
		
		
		RTSCam.g_b_AllowRot = false ; 
		XML_DB.SndEffect_Play (0);

		
		container2.setEnabled(false);
		container9.setEnabled(true);

		Update_Label_money_now() ; 
		string str ;  
		label8.label.text = XML_Get_ITEM_Text ( "label8" , 0)+" " + ((int)XML_DB.g_lis_GV_I[70].nValue ).ToString() ;  
		label9.label.text = XML_Get_ITEM_Text ( "label8" , 0)+" " + ((int)XML_DB.g_lis_GV_I[71].nValue ).ToString() ; 
		label10.label.text = XML_Get_ITEM_Text ( "label8" , 0)+" " + ((int)XML_DB.g_lis_GV_I[72].nValue ).ToString() ; 
		
		str = XML_DB.Get_ItemTNK_Param ( 0 , (int)XML_DB.g_lis_GV_I[73].nValue  ); 
		label82.label.text = XML_Get_ITEM_Text ( "label82" , 0)+"\n" + str + "%"; 	
		str = XML_DB.Get_ItemTNK_Param ( 1 , (int)XML_DB.g_lis_GV_I[74].nValue  ); 
		// For item kinds 1 and 2 the parameter string must contain an underscore, because str1[1]
		// is read; a value without one throws an index error.
		string[] str1 = str.Split('_') ; 
		label85.label.text = XML_Get_ITEM_Text ( "label85" , 0)+"\n"+str1[0] +"\n" +  XML_Get_ITEM_Text ( "label85" , 1)+" " +str1[1]; 	
		str = XML_DB.Get_ItemTNK_Param ( 2 , (int)XML_DB.g_lis_GV_I[75].nValue  ); 
		str1 = str.Split('_') ; 
		label88.label.text = XML_Get_ITEM_Text ( "label88" , 0)+"\n" + str1[0]+"\n" + XML_Get_ITEM_Text ( "label88" , 1)+" " + str1[1]+ " sec";

		int nPrice ; 

		// Each price is looked up with the item kind and its current level, the same pair used for
		// the parameter text above.
		nPrice = XML_DB.Get_ItemTNK_Price (0,(int)XML_DB.g_lis_GV_I[73].nValue  );
		label81.label.text = nPrice.ToString () + " ADc " + XML_Get_ITEM_Text ( "label81" , 0)  ;

		nPrice = XML_DB.Get_ItemTNK_Price (1,(int)XML_DB.g_lis_GV_I[74].nValue  );
		label84.label.text = nPrice.ToString () + " ADc " + XML_Get_ITEM_Text ( "label84" , 0)  ;			

		nPrice = XML_DB.Get_ItemTNK_Price (2,(int)XML_DB.g_lis_GV_I[75].nValue  );
		label87.label.text = nPrice.ToString () + " ADc " + XML_Get_ITEM_Text ( "label87" , 0)  ;				

		
	}	
	/// <summary>
	/// Opens container15, runs Car_Action for both cars and sel_car, and applies the same 30-second
	/// button83 test as button98 without checking g_n_InterReceive.
	/// </summary>
	public void button5_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		
		container2.setEnabled(false);
		container15.setEnabled(true);

		Car_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue );  // left car 
		Car_Action ((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue );  // right car 
		sel_car() ; 
		
		

		long nTick_Now = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;

		if ( g_b_Disable_Admob == false) { 
			
			
			
			if ((nTick_Now -  (long)XML_DB.g_lis_GV_LG[0].lValue) < 30) {
				g_n_InterAdv_Stage =  2;
			}else{

				
				button83.label.text = XML_Get_ITEM_Text ("button83", 0); 			
				button83.setEnabled (true);
				button83.passive = false ; 
			}
			
		}		

		
		

		CarDetail_Display_FULL() ; 
		
		
		
	}	
	/// <summary>
	/// Opens the ranking page in container20 after filling the player name, remaining-time text and
	/// the balance line.
	/// </summary>
	public void button6_ClickUp( iGUIButton caller ) {
		RTSCam.g_b_AllowRot = false ; 

		XML_DB.SndEffect_Play(0);

		label56.label.text = XML_DB.g_Rec_Name;
		Update_RankShow_Total_Daily_Remain_Text();

		

		int nMoney  = (int) XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;  // 錢錢顯示
		int nADc  = (int) XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue;  // ADc顯示
		int nFBs  = (int) XML_DB.g_lis_GV_I[23].nValue;  // FBs顯示

		string str22 = XML_Get_ITEM_Text ( "LB_T_18" , 5) + nADc ; 
		string str23 = XML_Get_ITEM_Text ( "LB_T_18" , 4) + nFBs ; 
		// The "c0" format writes money as currency with no decimals in the current culture.
		string str21 = XML_Get_ITEM_Text ( "LB_T_18" , 6) + nMoney.ToString("c0") ; 
		string str3 = XML_Get_ITEM_Text ( "LB_T_46" , 1) ; 
		// str3 is placed at both ends of the line, framing the three balances.
		label46.label.text =str3 +"   " +  str21 + "   " +  str22 + "   "  +str23 + "   "  + str3 ; 

		// The drop-down is filled and its action triggered before container20 is enabled.
		RankSelType_2_DropDownList();
		DropDownList_TriggerAction ();
		container2.setEnabled(false);
		container20.setEnabled(true);
	}	
	public void button7_ClickUp( iGUIButton caller ) {
		// g_str_last_page records where container7 was opened from; button16 sets it to "track"
		// instead.
		g_str_last_page = (string)XML_DB.g_lis_BaseValue_S[129].sValue;
		XML_DB.SndEffect_Play (0);
		setup_message_update();
		container2.setEnabled(false);
		container7.setEnabled(true);
	}	
	public void button8_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);

		container2.setEnabled(false);
		container3.setEnabled(true);
	}	
	public void button9_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);

		container2.setEnabled(false);
		container5.setEnabled(true);
	}	
	public void button10_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		// Every container is made passive first and only container26 is made active again, so it
		// alone takes input.
		Set_All_Container_Passive ( true ) ; 
		container26.setEnabled(true);
		container26.passive = false ; 	
	}	
	public void button11_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		container2.setEnabled(true);
		container6.setEnabled(false);
	}	
	public void button12_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		// Modes 1, 2 and 3 (buttons 12 to 14) each open their own sub-container in container11,
		// then the mode is saved with GV_Save.
		XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue = 1 ;
		
		container6.setEnabled(false);		
		container11.setEnabled(true);
		container12.setEnabled(true);
		
		sel_track_show_map () ; 
		XML_DB.GV_Save () ; 
	}	
	public void button13_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		
		XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue = 2 ;
		
		container6.setEnabled(false);		
		container11.setEnabled(true);
		container13.setEnabled(true);
		
		sel_track_show_map () ; 
		XML_DB.GV_Save () ; 
		
	}	
	public void button14_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue =  3 ;
		
		container6.setEnabled(false);		
		container11.setEnabled(true);
		container14.setEnabled(true);
		
		sel_track_show_map () ; 
		XML_DB.GV_Save () ; 
	}	
	public void button15_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		
		// Closes container11 and all three mode sub-containers, whichever one was open.
		container6.setEnabled(true);		
		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
	}	
	public void button16_ClickUp( iGUIButton caller ) {
		// Returns before the sound if the scene picked by GV_I[51] is locked (nLock 1).
		if ( XML_DB.lis_SceneData[ ( int ) XML_DB.g_lis_GV_I[51].nValue ].nLock ==1 ) return ; 
		
		XML_DB.SndEffect_Play (0);
		g_str_last_page = "track";	

		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		container7.setEnabled(true);
		button29.setEnabled(true);
	}	
	public void button17_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		label218.label.text =  XML_Get_ITEM_Text ( "label218" , 0) ;  
		g_n_InterAdType = 3 ; 
		button143.setEnabled(true);		
		// container11 stays visible but passive while container38 is open.
		container11.passive = true ; 
		container38.setEnabled(true);
	}	
	public void button18_ClickUp( iGUIButton caller ) {
		// At warning level 2 or above the click is ignored entirely.
		if ( g_nRec_Device_Warn_Level >= 2 )  return ; 
		XML_DB.SndEffect_Play(0);
		Update_Label_money_now () ; 
		
		
		g_str_AddCoins_PrevMenu =  (string)XML_DB.g_lis_BaseValue_S[122].sValue ; 

		container11.passive = true ; 
		container21.setEnabled(true);

		// Buttons 35 to 39 are made active first and then set passive again with label125 shown
		// when billing is not ready, so no state from a previous opening remains.
		button35.passive = false ; 
		button36.passive = false ; 
		button37.passive = false ; 
		button38.passive = false ; 
		button39.passive = false ; 		
		label125.setEnabled(false);
		
		if (g_b_BillReady == false) {
			button35.passive = true ; 
			button36.passive = true ; 
			button37.passive = true ; 
			button38.passive = true ; 
			button39.passive = true ; 			
			label125.setEnabled(true);
		}
	}	
	/// <summary>
	/// Clears and reloads the language list, then updates every button and label whose variable
	/// name has an entry, and refreshes the cached strings and drop-down text.
	/// </summary>
	void Language_Update () {
		g_lis_Lang.Clear ();		
		Load_Lang_XML ();		
		int i ; 
		
		float fdfs; 
		for ( i = 0; i < g_lis_igui_btn.Count; i ++ ) {
			// The Unity object test skips list entries that are null or destroyed before their
			// variableName is read.
			if ( g_lis_igui_btn[i] && CHK_VAR_Exist (g_lis_igui_btn[i].variableName , 0 ) ) {
				g_lis_igui_btn[i].label.text = Get_VAR_Text ( g_lis_igui_btn[i].variableName , 0 ) ; 
				fdfs = Get_VAR_DFS ( g_lis_igui_btn[i].variableName , 0 ) ; 				
				g_lis_igui_btn[i].setDynamicFontSize ( fdfs  ) ; 
			}			
		}
		
		for ( i = 0; i < g_lis_igui_lbl.Count; i ++ ) { 
			if ( g_lis_igui_lbl[i] && CHK_VAR_Exist (g_lis_igui_lbl[i].variableName , 0 ) ) {
				g_lis_igui_lbl[i].label.text = Get_VAR_Text ( g_lis_igui_lbl[i].variableName , 0 ) ; 
				fdfs = Get_VAR_DFS ( g_lis_igui_lbl[i].variableName , 0 ) ; 				
				g_lis_igui_lbl[i].setDynamicFontSize ( fdfs  ) ; 
			}			
		}
		
		// Cached strings are read again here so they match the newly loaded language.
		g_str_dailyTime_0 = XML_Get_ITEM_Text ("DailyTime", 0); 
		g_str_dailyTime_1 = XML_Get_ITEM_Text ("DailyTime", 1); 
		
		g_str_LB_T_17_0 = XML_Get_ITEM_Text ("LB_T_17", 0); 
		g_str_LB_T_17_1 = XML_Get_ITEM_Text ("LB_T_17", 1); 
		g_str_LB_T_17_2 = XML_Get_ITEM_Text ("LB_T_17", 2); 		
		
		Change_Drop_Down_List_Text();		
	}
	/// <summary>
	/// Scans all of g_lis_Lang for each bank label; a Name match with SEQ 0 sets text and font
	/// size, while a VAR match with SEQ 0 sets only the font size.
	/// </summary>
	void Update_Direct_Label_Change () {
		
		for (int j =0 ; j < g_bank_igui_label.Length ; j ++) {

			if (g_bank_igui_label[j]) {
				// Font sizes are scaled against a 16:9 ratio; a 4:3 screen gives 1.333 / 1.777 ≈
				// 0.75, so text is set at 75% of its stored size.
				float fAspectScale = ((float)UnityEngine.Screen.width / ((float)UnityEngine.Screen.height)) / 1.777f ;
				
				for ( int i = 0;i < g_lis_Lang.Count ;i ++ ) {				
					if ( (g_lis_Lang [i].Name == g_bank_igui_label[j].variableName) && ( g_lis_Lang[i].SEQ == 0 ) ) {
						g_bank_igui_label[j].label.text = g_lis_Lang [i].sTEXT;					
						g_bank_igui_label[j].setDynamicFontSize (g_lis_Lang [i].fDFS * fAspectScale ) ;
						
					}
					if ((g_lis_Lang [i].VAR == g_bank_igui_label[j].variableName) && ( g_lis_Lang[i].SEQ == 0 )) {
						g_bank_igui_label[j].setDynamicFontSize (g_lis_Lang [i].fDFS * fAspectScale ) ;
					}
					
				}			
			}
		}
		
	}	
	
	
	/// <summary>
	/// Uses the same Name and VAR matching and aspect scaling as the label version, applied to
	/// g_bank_igui_btn.
	/// </summary>
	void Update_Direct_Button_Change () {
		
		for (int j =0 ; j < g_bank_igui_btn.Length ; j ++) {
			
			if (g_bank_igui_btn[j]) {
				float fAspectScale = ((float)UnityEngine.Screen.width / ((float)UnityEngine.Screen.height)) / 1.777f ;
				
				for ( int i = 0;i < g_lis_Lang.Count ;i ++ ) {				
					if ( (g_lis_Lang [i].Name == g_bank_igui_btn[j].variableName) && ( g_lis_Lang[i].SEQ == 0 ) ) {
						g_bank_igui_btn[j].label.text = g_lis_Lang [i].sTEXT;					
						g_bank_igui_btn[j].setDynamicFontSize (g_lis_Lang [i].fDFS * fAspectScale ) ;
						if (g_bank_igui_btn[j].variableName == "button96") {  
							print ( "aaaaaaaaaaa"); 
						}
					}
					
					if ((g_lis_Lang [i].VAR == g_bank_igui_btn[j].variableName) && ( g_lis_Lang[i].SEQ == 0 )) {
						g_bank_igui_btn[j].setDynamicFontSize (g_lis_Lang [i].fDFS * fAspectScale ) ;
					}
					
				}			
			}
		}
		
	}		
	/// <summary>
	/// Replaces each '~' with a newline, so "a~b~c" becomes three lines; text without '~' is
	/// returned unchanged, and a null input throws at Split.
	/// </summary>
	string XML_TO_STRING_ADD_LineBreak ( string strSource ) {
		string strResult ; 
		string[] strParts = strSource.Split('~');
		strResult =  strParts[0] ; 
		for (int i = 1; i < strParts.Length ; i ++ ) {
			strResult = strResult + "\n" + strParts[i] ; 
		}		
		
		return strResult ; 
	}	
	public void button19_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container3.setEnabled(false);;   
		image14.setEnabled(true);				
		label62.setEnabled(true);		
		container23.setEnabled(false);
	}	
	public void button20_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		// label62's enabled state decides the direction: while it shows, it and image14 are hidden
		// and container23 shown, and the next click reverses this.
		if ( label62.enabled == true ) {
			label62.setEnabled(false);	
			image14.setEnabled(false);					
			container23.setEnabled(true);
		}else{
			image14.setEnabled(true);				
			label62.setEnabled(true);		
			container23.setEnabled(false);
		}
	}	
	public void button21_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		
		container2.setEnabled(true);
		container5.setEnabled(false);
	}	
	public void button22_ClickUp( iGUIButton caller ) {
		// GV_I[13] cycles 0, 1, 0; GV_I[15] in button23 does the same, and GV_I[11] in button24
		// cycles 0, 1, 2.
		XML_DB.g_lis_GV_I[13].nValue++;
		if ( (int) XML_DB.g_lis_GV_I[13].nValue > 1 ) {
			XML_DB.g_lis_GV_I[13].nValue = 0 ; 
		}
		// Here the sound plays after the setting has changed and setup_message_sound_update has
		// run, while buttons 23 and 24 play it before the change.
		setup_message_sound_update ( true ) ; 
		XML_DB.SndEffect_Play (0);
		
	}	
	public void button23_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_lis_GV_I[15].nValue++;
		if ( (int) XML_DB.g_lis_GV_I[15].nValue > 1 ) {
			XML_DB.g_lis_GV_I[15].nValue = 0 ; 
		}
		setup_message_sound_update ( true ) ; 
		
	}	
	public void button24_ClickUp( iGUIButton caller ) {
		XML_DB.SndEffect_Play (0);
		
		XML_DB.g_lis_GV_I[11].nValue++;
		if ( (int) XML_DB.g_lis_GV_I[11].nValue > 2 ) {
			XML_DB.g_lis_GV_I[11].nValue = 0 ; 
		}
		setup_message_sound_update (true);
		
		
		
	}	
}
