/*
 * Handles the world screen's language flags, popups, ad offer panel, coin exchange shop, game
 * links, daily login reward and car part selection. Most handlers play sound effect 0 and then
 * swap containers. Set_All_Container_Passive(true), followed by enabling one container and
 * clearing its passive flag, leaves that popup as the only one taking input; the matching close
 * handler reverses this. Timers compare whole seconds, taken as DateTime ticks divided by
 * TicksPerSecond, against stamps in XML_DB.g_lis_GV_LG: index 0 against a 30 second window, index
 * 1 for the last daily reward and index 4 for VIP. Persistent changes are written with
 * XML_DB.GV_Save.
 */
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// The five flag handlers differ only in the language code passed to Select_Flag_Language.
	/// </summary>
	public void image75_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		Select_Flag_Language("KOR");
	}
	
	

	public void image76_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		Select_Flag_Language("JAP");
	}
	
	
	public void image270_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		Select_Flag_Language("GER");
	}
	
	
	public void image271_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		Select_Flag_Language("FRE");
	}
	
	
	public void image272_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		Select_Flag_Language("TUR");
	}	
	
	
	/// <summary>
	/// Opens container25 as the only popup that takes input; button61 closes it again.
	/// </summary>
	public void button62_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		container25.passive = false;
		container25.setEnabled(true);
	}
	

	/// <summary>
	/// Closing the language popup raises the shared g_bReq_LangUpdate flag and saves, so the chosen
	/// language is stored at this point.
	/// </summary>
	public void button61_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container25.setEnabled(false);
		iGUICode_ggs.g_bReq_LangUpdate = true;
		XML_DB.GV_Save();
	}
	
	public void button63_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Application.Quit();
	}
	
	public void button64_ClickUp (iGUIButton caller){
		Set_All_Container_Passive(false);
		container26.setEnabled(false);
		XML_DB.SndEffect_Play(0);
	}
	
	
	/// <summary>
	/// container37 being enabled also stops Daily_Reward from running, so no reward popup opens
	/// over this page.
	/// </summary>
	public void button65_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		// 광고 페이지 온
		container37.setEnabled(true);
		container2.passive = true;
		
		
		cdo_adv_work.Act_Hide_Banner();
		
		
		label217.label.text = XML_Get_ITEM_Text("label217", 0);
	}
	
	public void button66_ClickUp (iGUIButton caller){
		// At warning level 2 or higher the click is ignored before the sound plays; the next three
		// handlers use the same gate.
		if(g_nRec_Device_Warn_Level >= 2){
			return;
		}
		
		XML_DB.SndEffect_Play(0);
		// This pair and the Scene_Action pair below share BaseValue_S[114] and differ only in
		// picking entry 80 or 81 as the second argument.
		Car_Action( (string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	
	
	public void button67_ClickUp (iGUIButton caller){
		
		if(g_nRec_Device_Warn_Level >= 2){
			return;
		}
		
		XML_DB.SndEffect_Play(0);
		Car_Action( (string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
	}
			
	
	public void button68_ClickUp (iGUIButton caller){
		
		if(g_nRec_Device_Warn_Level >= 2){
			return;
		}
		
		XML_DB.SndEffect_Play(0);
		Scene_Action( (string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	
	public void button69_ClickUp (iGUIButton caller){
		if(g_nRec_Device_Warn_Level >= 2){
			return;
		}
		
		XML_DB.SndEffect_Play(0);
		Scene_Action( (string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
	}
	
	public void button70_ClickUp (iGUIButton caller){
		
		XML_DB.SndEffect_Play(0);
		
		// Unlike button73, this entry point also resets the selected page to 0.
		g_nAdvSelPage = 0;
		
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive = false;
		
		if(g_b_Disable_Admob){
			button83.setEnabled(false);
		}
		
		// Ticks/TicksPerSecond converts 100-ns ticks to whole seconds, so the ad button is only
		// re-enabled once more than 30 seconds have passed since the time stored in
		// g_lis_GV_LG[0].
		if(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - (long)XML_DB.g_lis_GV_LG[0].lValue > 30){
			
			// Only the passive flag is cleared; if 30 seconds have not yet passed, button83 stays
			// as it was. At exactly 30 seconds the strict comparison still leaves it passive.
			button83.passive = false;
		}
	}
	
	public void button71_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_n_InterAdType = 1;
		// Start is called before Show, and type 1 is set first.
		cdo_adv_work.Act_Start_InterAd();
		cdo_adv_work.Act_Show_InterAd();
	}
	
	public void button72_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		cdo_adv_work.Act_Show_Banner();
		
		// Closes container27 and gives input back to container29, which stays open underneath.
		container27.setEnabled(false);
		container29.passive = false;	
		
		g_f_Time2RankIn = 0.0f;
		
		// With a stamp of 1000 and a current value of 1020, the difference 20 sets stage 2.
		// Exactly 30 matches neither this check nor the > 30 checks in the opening handlers.
		if(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - (long)XML_DB.g_lis_GV_LG[0].lValue < 30){			
			g_n_InterAdv_Stage = 2;
		}
		
		// The flag is cleared before RankInputShow, so the gift rank input opens only once for
		// each request.
		if(g_n_Gift_UploadReq == 1){
			g_n_Gift_UploadReq = 0;
			RankInputShow(6);
		}
		
		
		// button83_ClickUp clears g_b_ADV_Trigger, so after that handler this re-enables the ad
		// button.
		if(!g_b_ADV_Trigger){
			button83.passive = false;
		}
	}
	
	public void button73_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive = false;
		
		
		if(g_b_Disable_Admob){
			button83.setEnabled(false);
		}
		
		if(System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - (long)XML_DB.g_lis_GV_LG[0].lValue > 30){
			
			button83.passive = false;
		}
	}
	
	
	public void button74_ClickUp (iGUIButton caller){
		
		container31.setEnabled(false);
		container32.setEnabled(true);
		XML_DB.SndEffect_Play(0);
		
		// A colour of -1 means the current skin is kept.
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != -1){
			Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor);
		}	
		
		// button91 takes button90's onHover background as its highlight, and the other tab buttons
		// go back to their onNormal look.
		button91.style.normal.background = button90.style.onHover.background;
		button92.style.normal.background = button92.style.onNormal.background;
		button93.style.normal.background = button93.style.onNormal.background;
		button96.style.normal.background = button96.style.onNormal.background;
		button97.style.normal.background = button97.style.onNormal.background;
		button3.style.normal.background = button3.style.onNormal.background;
		button99.style.normal.background = button99.style.onNormal.background;
		
		button95.setEnabled(false);
		
		
		CarDetail_Display_Update(1);
		CarDetail_Grade_Arrow(0);
		
		CarDetail_Sel_Reset();
	}	
	
	
	public void image62_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		
		// int.Parse throws if the label does not hold a plain integer; button85 fills it from
		// g_lis_GV_I[23] before the shop is shown.
		int nGet = int.Parse( label132.label.text);
		nGet ++;
		// The counter is capped at the stored total in g_lis_GV_I[23]. With a stored 3, repeated
		// clicks stop at 3 and the price label shows 60000 in currency format.
		if(nGet > (int)XML_DB.g_lis_GV_I[23].nValue){
			nGet = (int)XML_DB.g_lis_GV_I[23].nValue;
		}
		label132.label.text = nGet.ToString();
		// "c0" formats with the current culture's currency symbol and no decimals. The shown price
		// uses a fixed 20000 per unit.
		label134.label.text = (nGet*20000).ToString("c0");
		label136.setEnabled(false);
	}
	
	public void button75_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		int nGet = int.Parse( label132.label.text);
		
		nGet ++;
		if(nGet > (int)XML_DB.g_lis_GV_I[23].nValue){
			nGet = (int)XML_DB.g_lis_GV_I[23].nValue;
		}
		label132.label.text = nGet.ToString();
		label134.label.text = (nGet*20000).ToString("c0");
		label136.setEnabled(false);
	}
	
	
	public void image63_Click (iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		int nGet = int.Parse( label132.label.text);				
		nGet --;
		// The counter floors at 0; otherwise this matches the increment handlers.
		if(nGet < 0){
			nGet = 0;
		}
		label132.label.text = nGet.ToString();
		label134.label.text = (nGet*20000).ToString("c0");
		label136.setEnabled(false);
	}
	
	
	public void button76_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		int nGet = int.Parse( label132.label.text);			
		nGet --;
		if(nGet < 0){
			nGet = 0;
		}
		label132.label.text = nGet.ToString();
		label134.label.text = (nGet*20000).ToString("c0");
		label136.setEnabled(false);
	}	
	
		
	public void button77_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		int nGet = int.Parse( label132.label.text);	
		
		// A count of zero does nothing, not even a save.
		if(nGet <= 0){
			return;
		}
		
		
		// A count above the stored total skips the credit, but the save, the confirmation label
		// and the label reset still run.
		if(nGet > 0 && nGet <= (int)XML_DB.g_lis_GV_I[23].nValue){
			// Each unit adds BaseValue_I[11] to both AdvCoins and Money_Now. With a count of 2 and
			// a base of 500, both rise by 1000 and g_lis_GV_I[23] drops by 2.
			XML_DB.g_lis_GV_I[(int)GV_I.AdvCoins].nValue += (ObscuredInt)(nGet * (int)XML_DB.g_lis_BaseValue_I[11].nValue);
			XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += (ObscuredInt)(nGet * (int)XML_DB.g_lis_BaseValue_I[11].nValue);
			XML_DB.g_lis_GV_I[23].nValue -= nGet;
		}			
		
		Update_Label_money_now();		
		XML_DB.GV_Save();
		
		label136.setEnabled(true);
		
		// The counter is reset to whatever total remains, which is normally 0 after a full
		// exchange.
		nGet = (int)XML_DB.g_lis_GV_I[23].nValue;
		
		label132.label.text = nGet.ToString();
		label134.label.text = (nGet*20000).ToString("c0");
	}
	
	// 상점 닫기 
	public void button78_ClickUp (iGUIButton caller){
		// Only container29 gets input back here; the other containers stay passive as button85
		// left them.
		XML_DB.SndEffect_Play(0);
		container28.setEnabled(false);
		container29.passive = false;
	}
	
	
	public void button79_ClickUp (iGUIButton caller){
		
	}
	
	public void image78_Click (iGUIImage caller){
		
	}
	
	
	
	
	
	
	/// <summary>
	/// nType 0 to 8 comes from the nine image handlers below. When gpic reports visibility 1 for
	/// that type, gpic opens the link and XML_DB.OpenGameURL is skipped.
	/// </summary>
	void OpenGameURLLocal(int nType){
		XML_DB.SndEffect_Play(0);
		
		
		// 계산값으로 표시 여부 최종 결정.
		if(gpic.Get_b_Visible_ADV(nType) == 1){
			gpic.OpenURL_ADV(nType, g_n_PlatformID);
			return;
		}
		
		
		XML_DB.OpenGameURL(nType, g_n_PlatformID);
	}
	
	public void image38_Click (iGUIImage caller){
		OpenGameURLLocal(0);
	}

	public void image83_Click (iGUIImage caller){
		OpenGameURLLocal(1);
	}

	public void image266_Click (iGUIImage caller){
		OpenGameURLLocal(2);
	}

	public void image79_Click (iGUIImage caller){
		OpenGameURLLocal(3);
	}

	public void image80_Click (iGUIImage caller){
		OpenGameURLLocal(4);
	}

	public void image77_Click (iGUIImage caller){
		OpenGameURLLocal(5);
	}
	
	public void image267_Click (iGUIImage caller){
		OpenGameURLLocal(6);
	}

	public void image268_Click (iGUIImage caller){
		OpenGameURLLocal(7);
	}

	public void image269_Click (iGUIImage caller){
		OpenGameURLLocal(8);
	}	

	
	
	public void button82_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// Closing the ad panel releases every container from passive, not just container29.
		Set_All_Container_Passive(false);
		container29.setEnabled(false);
	}
	
	public void button83_ClickUp (iGUIButton caller){
		
		XML_DB.SndEffect_Play(0);
		
		
		// label128 and button71 are hidden on both paths; button71 comes back only when a network
		// is reported.
		label128.setEnabled(false);
		button71.setEnabled(false);
		
		g_n_InterAdType = 1;
		
		// When no network is reported, the message is written onto button83 itself and container27
		// is not opened.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			button83.label.text = XML_Get_ITEM_Text("button83", 2);
		}
		else{
			label126.label.text = XML_Get_ITEM_Text("label126", 0);
			button71.label.text = XML_Get_ITEM_Text("button71", 0);
			button71.setEnabled(true);
			
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive = false;
			
			// Mode 0 marks this panel as opened from button83, whereas button86 sets mode 2.
			g_n_InterAd_Mode = 0;
		}
		
		// Both paths clear these flags, which lets button72 re-enable button83 when the panel
		// closes.
		g_b_ADV_Trigger = false;
		g_b_InterAdvDone = false;
	}
	
	public void button84_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		// The click-down flag is cleared before the external page opens.
		g_b_Adv_Click_Down = false;
		
		
		Application.OpenURL("https://social.example/game-page");
	}
	
	
	public void button85_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		label136.setEnabled(false);
		
		Set_All_Container_Passive(true);
		container28.setEnabled(true);
		container28.passive = false;
		
		
		// The counter starts at the full stored total, so the first confirm would exchange
		// everything.
		int nGet = (int)XML_DB.g_lis_GV_I[23].nValue;
		label132.label.text = nGet.ToString();
		label134.label.text = (nGet*20000).ToString("c0");
	}
	
	public void button86_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		label128.setEnabled(false);
		button71.setEnabled(false);
		
		// If the stage is not 1, the click only hides label128 and button71.
		if(g_n_InterAdv_Chartboost_Stage == 1){
			
			label126.label.text = XML_Get_ITEM_Text("label126", 0);
			button71.label.text = XML_Get_ITEM_Text("button71", 1);
			button71.setEnabled(true);
			
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive = false;
			
			// button86 is made passive so it cannot open the panel again while it is shown.
			button86.passive = true;
			
			g_n_InterAd_Mode = 2;
		}
		
	}
	
	public void button87_ClickUp (iGUIButton caller){
		
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		container30.setEnabled(false);
	}	
	

	
	public void button88_ClickUp (iGUIButton caller){
		
		XML_DB.SndEffect_Play(0);
		
		// Only shows the reward popup again from the stored streak in g_lis_GV_I[76] and the flag
		// in g_lis_GV_I[79]; nothing is granted or saved.
		label141.label.text = "+" + ((int)XML_DB.g_lis_GV_I[76].nValue * 2).ToString();
		label142.label.text = "+" + ((int)XML_DB.g_lis_GV_I[76].nValue * 2).ToString();
		label143.label.text = "+" + ((int)XML_DB.g_lis_GV_I[76].nValue * 2).ToString();
		
		// VIP 계산 값 추가.
		float fMul = ((int)XML_DB.g_lis_GV_I[78].nValue+100)/100.0f;
		
		// Only the first label of each row gets the VIP multiplier. With streak 3 and
		// g_lis_GV_I[78] at 50, fMul is 1.5 and label141 shows "+9 (VIP)".
		if((int)XML_DB.g_lis_GV_I[79].nValue == 1){
			label149.label.text = XML_Get_ITEM_Text("label149", 0) + " (VIP +" + XML_DB.g_lis_GV_I[78].nValue + "%)";		
			label141.label.text = "+" + ((int)( ((int)XML_DB.g_lis_GV_I[76].nValue * 2)*fMul) ).ToString() + " (VIP)";			
		}
		else{
			label149.label.text = XML_Get_ITEM_Text("label149", 0);		
		}
		
		// The next day's preview is the streak plus one, capped at 5. With streak 5 the preview
		// stays at +10.
		int n = (int)XML_DB.g_lis_GV_I[76].nValue+1;
		if(n > 5){
			n = 5;
		}
	
		
		
		label146.label.text = "+" + (n*2).ToString();
		label147.label.text = "+" + (n*2).ToString();
		label148.label.text = "+" + (n*2).ToString();
		
		if((int)XML_DB.g_lis_GV_I[79].nValue == 1){
			// Casting to int truncates: with n 4 and fMul 1.5 the label shows +12, and 2 × 1.25 =
			// 2.5 shows as +2.
			label146.label.text = "+" + ((int)((n * 2)* fMul)).ToString() + " (VIP)";
		}
		
		
		Set_All_Container_Passive(true);
		container30.setEnabled(true);
		container30.passive = false;
		
		
		
	}
	
	
	bool VIP_Runs(){
		
		// Seconds since the start of the DateTime calendar, in local time.
		long currentTicks = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
		
		
		// 마지막 VIP인가?.
		if(XML_DB.g_n_VIP_Finish == 0
			&& currentTicks > (long)XML_DB.g_lis_GV_LG[4].lValue + 86400){
			
			// A true result leaves container17 open, which also makes later Daily_Reward calls
			// return early until it closes.
			Set_All_Container_Passive(true);
			container17.setEnabled(true);
			container17.passive = false;
			
			return true;
		}
		
		return false;
	}
	
	
	void Daily_Reward(){
		
		// While any of containers 17, 25, 19, 7 or 37 is enabled, the call returns without
		// changing the stage, so the reward waits.
		if(container17.enabled){
			return;
		}
		
		// 시작 팝업 내에서 실행되면 안됨
		if(container25.enabled){
			return;
		}
		
		
		if(container19.enabled){
			return;
		}
		
		if(container7.enabled){
			return;
		}
		
		if(container37.enabled){
			return;
		}
		
		
		if(XML_DB.g_b_newbie){
			button149.setEnabled(false);
		}
		
		
		// The stage moves to 1 right away, so a call less than a day after the last claim also
		// ends in stage 1, with nothing shown.
		if(g_n_DailyReward_Stage == 0){		
			g_n_DailyReward_Stage = 1;	
			
			
			long currentTicks = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			
			
			// More than 86400 seconds since the last claim in g_lis_GV_LG[1] means a reward is
			// due.
			if(currentTicks > (long)XML_DB.g_lis_GV_LG[1].lValue + 86400){				
			
				
				// VIP는 끼어들지 않도록
				if(VIP_Runs()){
					// Going back to stage 0 without touching the timestamp lets the reward be
					// tried again once the VIP popup closes.
					g_n_DailyReward_Stage = 0;
					return;
				}
				 
				
				g_bWithin1Day = false;
				// Between one and two days after the last claim the streak grows. A claim 30 hours
				// later (108000 < 172800) raises it, while 50 hours later resets it to 1.
				if(currentTicks < (long)XML_DB.g_lis_GV_LG[1].lValue + 172800){					
					g_bWithin1Day = true;
					XML_DB.g_lis_GV_I[76].nValue ++;
					if((int)XML_DB.g_lis_GV_I[76].nValue > 5){
						XML_DB.g_lis_GV_I[76].nValue = (ObscuredInt)5;	// max 5
					}
					
					label145.label.text = XML_Get_ITEM_Text("label145", 0);
				}
				else{
					XML_DB.g_lis_GV_I[76].nValue = (ObscuredInt)1;
					
					label145.label.text = XML_Get_ITEM_Text("label145", 1);
				}			
				
				// The claim time is written before the grant and saved further down with the
				// rewards.
				XML_DB.g_lis_GV_LG[1].lValue = (ObscuredLong)currentTicks;
			
				int n = ( (int)XML_DB.g_lis_GV_I[76].nValue * 2 );			
				label141.label.text = "+" + n.ToString();
				
				n = ( (int)XML_DB.g_lis_GV_I[76].nValue * 2 );						
				label142.label.text = "+" + n.ToString();
				n = ( (int)XML_DB.g_lis_GV_I[76].nValue * 2 );
				label143.label.text = "+" + n.ToString();
				
				n = ( (int)XML_DB.g_lis_GV_I[76].nValue * 2 );			
				
				// VIP counts as active for less than 86400 seconds after the stamp in
				// g_lis_GV_LG[4]. The flag in g_lis_GV_I[79] is what button88_ClickUp reads later.
				if(currentTicks < (long)XML_DB.g_lis_GV_LG[4].lValue + 86400){
					// 배율
					float fMul = ((int)XML_DB.g_lis_GV_I[78].nValue+100)/100.0f;
					n = (int)(n * fMul);				
				
					XML_DB.g_lis_GV_I[79].nValue = (ObscuredInt)1;
					label141.label.text = "+" + n.ToString() + " (VIP)";
				}
				else{
					XML_DB.g_lis_GV_I[79].nValue = (ObscuredInt)0;
				}
				
				if((int)XML_DB.g_lis_GV_I[79].nValue == 1){
					label149.label.text = XML_Get_ITEM_Text("label149", 0) + " (VIP +" + XML_DB.g_lis_GV_I[78].nValue + "%)";
				}
				else{
				
					label149.label.text = XML_Get_ITEM_Text("label149", 0);
				}
				
				// Only g_lis_GV_I[70] gets the multiplied amount. With streak 4 and a 20% bonus, n
				// = (int)(8 × 1.2) = 9, while 71 and 72 get 8.
				XML_DB.g_lis_GV_I[70].nValue += n;
	
				XML_DB.g_lis_GV_I[71].nValue += ((int)XML_DB.g_lis_GV_I[76].nValue * 2);			
				XML_DB.g_lis_GV_I[72].nValue += ((int)XML_DB.g_lis_GV_I[76].nValue * 2);			
				
				// Entries 37 to 39 are overwritten with the base amount rather than added to.
				XML_DB.g_lis_GV_I[37].nValue = ((int)XML_DB.g_lis_GV_I[76].nValue * 2);			
				XML_DB.g_lis_GV_I[38].nValue = ((int)XML_DB.g_lis_GV_I[76].nValue * 2);			
				XML_DB.g_lis_GV_I[39].nValue = ((int)XML_DB.g_lis_GV_I[76].nValue * 2);			
				
						
				Set_All_Container_Passive(true);
				container30.setEnabled(true);
				container30.passive = false;		
								
				// The popup is opened before saving, and the save covers the streak, the
				// timestamp, the flag and the rewards.
				XML_DB.GV_Save();
				
				// The next day preview repeats button88's logic, so the two must be changed
				// together.
				n = (int)XML_DB.g_lis_GV_I[76].nValue+1;
				if(n > 5){
					n = 5;
				}
				label146.label.text = "+" + (n*2);
				label147.label.text = "+" + (n*2);
				label148.label.text = "+" + (n*2);
				
				if(currentTicks < (long)XML_DB.g_lis_GV_LG[4].lValue + 86400){
					// 배율
					float fMul = ((int)XML_DB.g_lis_GV_I[78].nValue+100)/100.0f;
					n = (int)( (n  * 2) * fMul);
					label146.label.text = "+" + n.ToString() + " (VIP)";
				}
				
			
			}
		}
		else if(g_n_DailyReward_Stage == 1){
			
			// In stage 1 a full day since the last claim puts the stage back to 0, so the next
			// call can grant again. An open popup then shows message 2 or 3, depending on whether
			// the last grant continued the streak.
			long currentTicks = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			
			if(currentTicks > (long)XML_DB.g_lis_GV_LG[1].lValue + 86400){
				g_n_DailyReward_Stage = 0;
				
				if(container30.enabled){
					
					if(g_bWithin1Day){
						label145.label.text = XML_Get_ITEM_Text("label145", 2);
					}
					else{
						label145.label.text = XML_Get_ITEM_Text("label145", 3);
					}
				}
				
			}
			else if(container30.enabled){
				
				// Remaining seconds are split into hours, minutes and seconds. 5000 gives 1 hour,
				// a remainder of 1400, 23 minutes and 20 seconds, shown as 1''23'20.
				int nRemainSeconds = (int)((long)XML_DB.g_lis_GV_LG[1].lValue + 86400 - currentTicks);
				int hour = nRemainSeconds/3600;
				int tempTime = nRemainSeconds%3600;
				int min = tempTime/60;
				int sec = tempTime%60;
				
				string st1 = hour.ToString() + "''" + min.ToString() + "'" + sec.ToString();
												
				label145.label.text = XML_Get_ITEM_Text("label145", 0) + st1 + " " + XML_Get_ITEM_Text("label145", 1);
				
			}
		}
		
	}
	
		
	void CarDetail_Select(int _type){
		
		switch(_type)
		{
		case 1:		
			// Each case copies the chosen part level nSel_* into nL_* only when it does not exceed
			// the matching nB_* value, and saves only in that case.
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Barrel){
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel;
				XML_DB.GV_Save();
			}
			break;
			
		case 2:
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Turret){
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret;
				XML_DB.GV_Save();
			}
			break;
		
		case 3:
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Armor){
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor;
				XML_DB.GV_Save();
			}
			break;
			
		case 4:
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Engine){
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine;
				XML_DB.GV_Save();
			}
			break;
		
		case 5:
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks <= XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Tracks){
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks;
				XML_DB.GV_Save();
			}
			break;
		}
		
		// Every _type, including values outside 1 to 5, redraws the full detail view and hides
		// button102.
		CarDetail_Display_FULL();
		
		button102.setEnabled(false);		
	}
	
}
