/*
 * Builds the car part detail screen for the car whose index is read from
 * g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, looking up rows in XML_DB.g_lis_cardetail by part type nT
 * and level nLv. CarDetail_Display_FULL adds up the stats for the selected part levels and
 * compares them with the bought levels. CarDetail_Display_Update shows one part type's panel and
 * chooses which purchase, revert and previous/next controls are enabled. CarDetail_Sel_Reset
 * copies each nL_ level into its nSel_ field, and CarDetail_Buying charges money, or half the
 * money plus Monster_Crush points, then saves. All four read the same lis_CarData entry, so the
 * nSel_ fields must be set before either display method runs.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
	/// <summary>
	/// Fills the five stat labels with the selected-level totals for the current car (index from
	/// g_lis_GV_I[(int)eGV_I.Sel_Car]) and compares each against the bought-level totals. Green with "+n" means the
	/// selection is higher, yellow with a negative n means lower, and white means equal. If no
	/// entry matches a part level, that part adds nothing. Each strContent must hold enough
	/// '_'-separated integers, or int.Parse and the array index throw.
	/// </summary>
	void CarDetail_Display_FULL()
	{				
		string _scon = string.Empty;
		string[] _sspar;
		
		//目前設定
		int _l_Barrel_att = 0;
		int _l_Barrel_def = 0;
		int _l_Turret_att = 0;
		int _l_Turret_def = 0;
		int _l_Speed = 0;
		
		//購買設定
		int _B_Barrel_att = 0;
		int _B_Barrel_def = 0;
		int _B_Turret_att = 0;
		int _B_Turret_def = 0;
		int _B_Speed = 0;
		
		// Each of the five loops scans the whole list for one part type. The selected and bought
		// checks are separate ifs, so when nSel_ equals nB_ the same row adds to both sums. If two
		// rows share a type and level, both add.
		for(int _x = 0 ;_x < XML_DB.g_lis_cardetail.Count; _x++)
		{
			// Barrel rows (nT 1) put attack in the first field and defence in the second. These
			// sums feed label41 and label42.
			if( XML_DB.g_lis_cardetail[_x].nT == 1 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_l_Barrel_att += int.Parse(_sspar[0]);//攻擊
				_l_Barrel_def += int.Parse(_sspar[1]);//防禦
			}
			// The bought-level pass matches on nB_Barrel but parses the same two fields. Each
			// bought branch below mirrors its selected branch, so a field mapping changed in one
			// branch must also change in the other, or the difference shown becomes wrong.
			if( XML_DB.g_lis_cardetail[_x].nT == 1 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Barrel ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_B_Barrel_att += int.Parse(_sspar[0]);//攻擊
				_B_Barrel_def += int.Parse(_sspar[1]);//防禦
			}
		}
		for(int _x = 0 ;_x < XML_DB.g_lis_cardetail.Count; _x++)
		{
			// Turret rows (nT 2) feed turret attack (label5) and turret defence (label1). Armor
			// and tracks rows later add to these same sums, so the turret labels show combined
			// values.
			if( XML_DB.g_lis_cardetail[_x].nT == 2 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_l_Turret_att += int.Parse(_sspar[0]);
				_l_Turret_def += int.Parse(_sspar[1]);
			}
			if( XML_DB.g_lis_cardetail[_x].nT == 2 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Turret ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_B_Turret_att += int.Parse(_sspar[0]);
				_B_Turret_def += int.Parse(_sspar[1]);
			}
		}
		for(int _x = 0 ;_x < XML_DB.g_lis_cardetail.Count; _x++)
		{
			if( XML_DB.g_lis_cardetail[_x].nT == 3 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				// Armor entries feed a different total than their name: the first field goes into
				// the turret-defence sum and the second into the speed sum. Label1 and
				// label215 read these sums, so changing the mapping changes what those labels
				// show.
				_l_Turret_def += int.Parse(_sspar[0]);
				_l_Speed += int.Parse(_sspar[1]);
			}
			// Mirrors the selected armor branch for the bought level: the first field goes to
			// turret defence and the second to speed.
			if( XML_DB.g_lis_cardetail[_x].nT == 3 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Armor){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_B_Turret_def += int.Parse(_sspar[0]);
				_B_Speed += int.Parse(_sspar[1]);
			}
		}
		for(int _x = 0 ;_x < XML_DB.g_lis_cardetail.Count; _x++)
		{
			if( XML_DB.g_lis_cardetail[_x].nT == 4 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				// Engine entries add only their first field, and it goes into the speed
				// sum, which label215 shows with a km/h suffix. For example, an engine value of 40
				// plus a tracks value of 20 shows as 60 km/h.
				_l_Speed += int.Parse(_sspar[0]);
			}
			// Only the first engine field is read for the bought level too. An engine row with a
			// single field works here, while the other types need two.
			if( XML_DB.g_lis_cardetail[_x].nT == 4 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Engine ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_B_Speed += int.Parse(_sspar[0]);
			}
		}
		for(int _x = 0 ;_x < XML_DB.g_lis_cardetail.Count; _x++)
		{
			if( XML_DB.g_lis_cardetail[_x].nT == 5 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				// Tracks entries split across two sums: the first field joins the speed
				// (km/h) sum and the second joins the turret-attack sum shown by label5.
				_l_Speed += int.Parse(_sspar[0]);
				_l_Turret_att += int.Parse(_sspar[1]);
			}
			// Mirrors the selected tracks branch: the first field goes to speed and the second to
			// turret attack.
			if( XML_DB.g_lis_cardetail[_x].nT == 5 && XML_DB.g_lis_cardetail[_x].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Tracks ){
				_scon = XML_DB.g_lis_cardetail[_x].strContent;
				_sspar = _scon.Split('_');
				_B_Speed += int.Parse(_sspar[0]);
				_B_Turret_att += int.Parse(_sspar[1]);
			}
		}
		
		// Every stat label follows one pattern. The text is rebuilt from the localized prefix and
		// the selected total, and a difference is added only when the totals differ. Example:
		// selected 30 and bought 25 gives "…: 30  (+5 )"; selected 20 and bought 25 gives "…: 20
		// (-5 )".
		label5.label.text = XML_Get_ITEM_Text("label5",0) + ": " + _l_Turret_att;
		if( _l_Turret_att > _B_Turret_att ){
			label5.labelColor = Color.green;
			label5.label.text += "  (+"+ ( _l_Turret_att - _B_Turret_att ).ToString() +" )";
		}else if( _l_Turret_att < _B_Turret_att ){
			label5.labelColor = Color.yellow;
			// No sign is written here because the difference is already negative and ToString
			// supplies the minus.
			label5.label.text += "  ("+ ( _l_Turret_att - _B_Turret_att ).ToString() +" )";	
		}else{
			// Setting white on equal values clears a green or yellow colour left over from an
			// earlier call.
			label5.labelColor = Color.white;
		}
		
		label41.label.text = XML_Get_ITEM_Text("label41",0) + ": " + _l_Barrel_att;
		if( _l_Barrel_att > _B_Barrel_att ){
			label41.labelColor = Color.green;
			label41.label.text += "  (+"+ ( _l_Barrel_att - _B_Barrel_att ).ToString() +" )";
		}else if( _l_Barrel_att < _B_Barrel_att ){
			label41.labelColor = Color.yellow;
			label41.label.text += "  ("+ ( _l_Barrel_att - _B_Barrel_att ).ToString() +" )";	
		}else{
			label41.labelColor = Color.white;
		}
		
		label42.label.text = XML_Get_ITEM_Text("label42",0) + ": " + _l_Barrel_def;
		if( _l_Barrel_def > _B_Barrel_def ){
			label42.labelColor = Color.green;
			label42.label.text += "  (+"+ ( _l_Barrel_def - _B_Barrel_def ).ToString() +" )";
		}else if( _l_Barrel_def < _B_Barrel_def ){
			label42.labelColor = Color.yellow;
			label42.label.text += "  ("+ ( _l_Barrel_def - _B_Barrel_def ).ToString() +" )";	
		}else{
			label42.labelColor = Color.white;
		}
		
		label1.label.text = XML_Get_ITEM_Text("label1",0) + ": " + _l_Turret_def;
		if( _l_Turret_def > _B_Turret_def ){
			label1.labelColor = Color.green;
			label1.label.text += "  (+"+ ( _l_Turret_def - _B_Turret_def ).ToString() +" )";
		}else if( _l_Turret_def < _B_Turret_def ){
			label1.labelColor = Color.yellow;
			label1.label.text += "  ("+ ( _l_Turret_def - _B_Turret_def ).ToString() +" )";	
		}else{
			label1.labelColor = Color.white;
		}

		// The km/h unit follows the total only; the difference in brackets has no unit.
		label215.label.text = XML_Get_ITEM_Text("label215",0) + ": " + _l_Speed + " km/h";
		if( _l_Speed > _B_Speed ){
			label215.labelColor = Color.green;
			label215.label.text += "  (+"+ ( _l_Speed - _B_Speed ).ToString() +" )";
		}
		else if( _l_Speed < _B_Speed ){
			label215.labelColor = Color.yellow;
			label215.label.text += "  ("+ ( _l_Speed - _B_Speed ).ToString() +" )";	
		}
		else{
			label215.labelColor = Color.white;
		}
		
	}
	/// <summary>
	/// Copies the five nL_ part levels of the current car into its nSel_ fields. A later
	/// CarDetail_Display_FULL then shows the nL_ levels against nB_, and CarDetail_Display_Update
	/// hides button102 because nSel_ equals nL_. The car index is read again on every line, so it
	/// must be a valid lis_CarData position.
	/// </summary>
	void CarDetail_Sel_Reset()
	{
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks;		
	}
	/// <summary>
	/// Shows the detail panel for part type _type. Case 0 is the first view, and 1 to 5 are the
	/// same nT values summed in CarDetail_Display_FULL. It fills label153 with the row for the
	/// selected level, sets the price texts, and enables purchase, revert and previous/next buttons
	/// from how nSel_ compares with nB_ and nL_.
	/// </summary>
	void CarDetail_Display_Update( int _type )
	{	
		// All eight tab buttons go back to their onNormal image first. The matching case then
		// gives its tab the onHover image, so earlier highlights do not build up.
		button90.style.normal.background = button90.style.onNormal.background;
		button91.style.normal.background = button91.style.onNormal.background;
		button92.style.normal.background = button92.style.onNormal.background;
		button93.style.normal.background = button93.style.onNormal.background;
		button96.style.normal.background = button96.style.onNormal.background;
		button97.style.normal.background = button97.style.onNormal.background;
		button3.style.normal.background = button3.style.onNormal.background;
		button99.style.normal.background = button99.style.onNormal.background;

		// An nColor of -1 skips Change_Car_Skin; any other value is applied again on each call.
		if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != -1 ) 
		{
			Change_Car_Skin( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor ) ;
		}
		
		// This is stored before the switch because each case passes g_n_Car_Detail_Sel to
		// CarDetail_Check_enough_money.
		g_n_Car_Detail_Sel = _type;
		// For part types, container35 replaces container33; case 0 below sets the reverse.
		if( _type >= 1 && _type < 7 )
		{
			container33.setEnabled( false );
			container35.setEnabled( true );
			button95.setEnabled( false );
		}	
		
		container36.setEnabled( false );
		label48.setEnabled( true );
		label47.setEnabled( true );
		image126.setEnabled( true );
		image1.setEnabled( true );
		label5.setEnabled( true );
		
		string _scon = string.Empty;
		string _stringline = string.Empty;
		string[] _sspar;
		int _i;//迴圈
		int _up;//目前設定 +1 值
		
		// Case 0 leaves _select at -1. button100 then stays enabled, and button101 is disabled
		// only if Get_Max_CarDetail_Parts returns 0.
		int _select = -1;//體驗設定
		// button102 starts disabled. A case turns it on only when the shown level is at or below
		// the bought level and differs from the nL_ level.
		button102.setEnabled( false );
		switch( _type )
		{
		case 0://第一次
				container33.setEnabled( true );
				container35.setEnabled( false );
				button95.setEnabled( false );
				button90.style.normal.background = button90.style.onHover.background;
				break;
		case 1://炮管
				_select = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel;
				// Only a row with nT 1 and nLv equal to nSel_Barrel fills the panel. If none
				// matches, label153 and the purchase buttons keep what an earlier call left. If
				// several match, the last one's text remains.
				for(_i = 0 ;_i < XML_DB.g_lis_cardetail.Count; _i++)
				{
					if( XML_DB.g_lis_cardetail[_i].nT == _type && XML_DB.g_lis_cardetail[_i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel ){
						_scon = XML_DB.g_lis_cardetail[_i].strContent;
						_sspar = _scon.Split('_');
						// _up first holds the level number shown to the user, one more than the
						// zero-based nSel_ value. For example, nSel_Barrel 2 shows as 3.
						_up = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel + 1;
						_stringline = XML_Get_ITEM_Text("label6",0)+" "+_up+"\n";
						_stringline += XML_Get_ITEM_Text("label6",1)+" "+_sspar[0]+"\n";
						_stringline += XML_Get_ITEM_Text("label6",3)+" "+_sspar[1]+"\n";
						label153.label.text = _stringline;
						
						// Purchase controls appear only when the selected level is above the
						// bought level nB_Barrel.
						if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Barrel ){
							
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							// nP is written with the current culture's "c0" currency format,
							// rounded to no decimals.
							button103.label.text = XML_Get_ITEM_Text("button103",0)+" ( "+XML_DB.g_lis_cardetail[_i].nP.ToString("c0") +" )";
							// _up is reused for the second option's amount: nP is cast to int and
							// halved by integer division, so 1500 shows 750 and 1001 shows 500.
							// CarDetail_Buying applies the same halving for _buyT 1.
							_up = (int)XML_DB.g_lis_cardetail[_i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104",0)+" ( "+_up.ToString("c0")+" & ADc: " + 5 + " )";
							
							// An EnB of 1 hides label150, button103 and button104 and shows
							// button146 instead. Otherwise CarDetail_Check_enough_money is called
							// with the current part type after the buttons were enabled above.
							if( XML_DB.g_lis_cardetail[_i].EnB == 1 ){
								button146.setEnabled( true );
								
								label150.setEnabled( false );
								button103.setEnabled( false );
								button104.setEnabled( false );								
							}else{
								button146.setEnabled( false );
								
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );								
							}
						}else{
							// At or below the bought level nothing can be bought. button102
							// appears only when the shown level differs from nL_Barrel.
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button146.setEnabled( false );
							if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel ){
								button102.setEnabled( true );
							}					
						}
					}
				}
				button91.style.normal.background = button91.style.onHover.background;
				break;
		// This follows the barrel flow, matching nSel_Turret and nB_Turret and labelling the two
		// fields with label6 texts 2 and 4.
		case 2://砲塔	
				_select = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret;	
				for(_i = 0 ;_i < XML_DB.g_lis_cardetail.Count; _i++)
				{
					if( XML_DB.g_lis_cardetail[_i].nT == _type && XML_DB.g_lis_cardetail[_i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret ){
						
						_scon = XML_DB.g_lis_cardetail[_i].strContent;
						_sspar = _scon.Split('_');
						_up = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret + 1;
						_stringline = XML_Get_ITEM_Text("label6",0)+" "+_up+"\n";
						_stringline += XML_Get_ITEM_Text("label6",2)+" "+_sspar[0]+"\n";
						_stringline += XML_Get_ITEM_Text("label6",4)+" "+_sspar[1]+"\n";
						label153.label.text = _stringline;
						if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Turret ){
							
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103",0)+" ( "+XML_DB.g_lis_cardetail[_i].nP.ToString("c0") +" )";
							_up = (int)XML_DB.g_lis_cardetail[_i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104",0)+" ( "+_up.ToString("c0")+" & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[_i].EnB == 1 ){
								button146.setEnabled( true );
								
								label150.setEnabled( false );
								button103.setEnabled( false );
								button104.setEnabled( false );								
							}else{
								button146.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );								
							}
						}else{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button146.setEnabled( false );
							if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret ){
								button102.setEnabled( true );
							}							
						}
					}
				}
				button92.style.normal.background = button92.style.onHover.background;
				break;	
		// Armor shows only its first field, under label6 text 4. The tab highlight is set before
		// the loop here, which has the same result as setting it after.
		case 3://裝甲
				_select = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor;
				button93.style.normal.background = button93.style.onHover.background;
				for(_i = 0 ;_i < XML_DB.g_lis_cardetail.Count; _i++)
				{
					if( XML_DB.g_lis_cardetail[_i].nT == _type && XML_DB.g_lis_cardetail[_i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor ){
						
						_scon = XML_DB.g_lis_cardetail[_i].strContent;
						_sspar = _scon.Split('_');
						_up = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor + 1;
						_stringline = XML_Get_ITEM_Text("label6",0)+" "+_up+"\n";
						_stringline += XML_Get_ITEM_Text("label6",4)+" "+_sspar[0]+"\n";
						label153.label.text = _stringline;
						if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Armor ){
							
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103",0)+" ( "+XML_DB.g_lis_cardetail[_i].nP.ToString("c0") +" )";
							_up = (int)XML_DB.g_lis_cardetail[_i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104",0)+" ( "+_up.ToString("c0")+" & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[_i].EnB == 1 ){
								button146.setEnabled( true );
								
								label150.setEnabled( false );
								button103.setEnabled( false );
								button104.setEnabled( false );								
							}else{
								button146.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );									
							}
						}else{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button146.setEnabled( false );
							if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor ){
								button102.setEnabled( true );
							}							
						}
					}
				}
				break;	
		// Engine shows only the first field, followed by km/h, under label6 text 5.
		case 4://引擎
				_select = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine;
				button96.style.normal.background = button96.style.onHover.background;
				for(_i = 0 ;_i < XML_DB.g_lis_cardetail.Count; _i++)
				{
					if( XML_DB.g_lis_cardetail[_i].nT == _type && XML_DB.g_lis_cardetail[_i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine ){
						
						_scon = XML_DB.g_lis_cardetail[_i].strContent;
						_sspar = _scon.Split('_');
						_up = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine + 1;
						_stringline = XML_Get_ITEM_Text("label6",0)+" "+_up+"\n";
						// The km/h text is joined directly to the number, with no space, unlike
						// the speed label in CarDetail_Display_FULL.
						_stringline += XML_Get_ITEM_Text("label6",5)+" "+_sspar[0]+"km/h\n";
						label153.label.text = _stringline;
						if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Engine ){
							
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103",0)+" ( "+XML_DB.g_lis_cardetail[_i].nP.ToString("c0") +" )";
							_up = (int)XML_DB.g_lis_cardetail[_i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104",0)+" ( "+_up.ToString("c0")+" & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[_i].EnB == 1 ){
								button146.setEnabled( true );
								
								label150.setEnabled( false );
								button103.setEnabled( false );
								button104.setEnabled( false );								
							}else{
								button146.setEnabled( false );
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );
							}
						}else{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button146.setEnabled( false );
							if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine ){
								button102.setEnabled( true );
							}							
						}
					}
				}
				break;	
		// Tracks shows the speed field with km/h under label6 text 5 and the second field under
		// text 4.
		case 5://履帶
				_select = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks;
				button97.style.normal.background = button97.style.onHover.background;
				for(_i = 0 ;_i < XML_DB.g_lis_cardetail.Count; _i++)
				{
					if( XML_DB.g_lis_cardetail[_i].nT == _type && XML_DB.g_lis_cardetail[_i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks ){
						
						_scon = XML_DB.g_lis_cardetail[_i].strContent;
						_sspar = _scon.Split('_');
						_up = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks + 1;
						_stringline = XML_Get_ITEM_Text("label6",0)+" "+_up+"\n";
						_stringline += XML_Get_ITEM_Text("label6",5)+" "+_sspar[0]+"km/h\n";
						_stringline += XML_Get_ITEM_Text("label6",4)+" "+_sspar[1]+"\n";
						label153.label.text = _stringline;
						if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Tracks ){
							
							label150.setEnabled( true );
							button103.setEnabled( true );
							button104.setEnabled( true );
							button102.setEnabled( false );
							
							button103.label.text = XML_Get_ITEM_Text("button103",0)+" ( "+XML_DB.g_lis_cardetail[_i].nP.ToString("c0") +" )";
							_up = (int)XML_DB.g_lis_cardetail[_i].nP / 2;
							button104.label.text = XML_Get_ITEM_Text("button104",0)+" ( "+_up.ToString("c0")+" & ADc: " + 5 + " )";
							
							if( XML_DB.g_lis_cardetail[_i].EnB == 1 ){
								button146.setEnabled( true );
								
								label150.setEnabled( false );
								button103.setEnabled( false );
								button104.setEnabled( false );								
							}else{
								button146.setEnabled( false );
								
								CarDetail_Check_enough_money( g_n_Car_Detail_Sel );							
							}
						}else{
							label150.setEnabled( false );
							button103.setEnabled( false );
							button104.setEnabled( false );
							button146.setEnabled( false );
							if ( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks ){
								button102.setEnabled( true );
							}							
						}
					}
				}
				break;	
		}		
			
		// Both previous/next buttons start enabled and are switched off at the ends of the level
		// range.
		button100.setEnabled( true );
		button101.setEnabled( true );
		
		// The previous/next buttons are limited to the range 0 to _max-1. With a single level
		// (_max 1, _select 0) both are disabled.
		int _max = XML_DB.Get_Max_CarDetail_Parts( _type );
		if( _select == 0 ){
			button100.setEnabled( false );
		}
		if( _select == _max - 1 ){
			button101.setEnabled( false );			
		}	
	}
	/// <summary>
	/// Charges for a purchase and returns whether it succeeded. _buyT 0 takes _Amount from
	/// Money_Now. _buyT 1 takes _Amount / 2 by integer division plus g_lis_BaseValue_I[10] points
	/// from Monster_Crush; for example, _Amount 999 charges 499. Any other _buyT returns false.
	/// Values are changed and saved only on success.
	/// </summary>
	bool CarDetail_Buying(int _buyT, int _Amount)
	{		
		if (_buyT == 0) 
		{// money
			// Equal funds are enough: with 500 money and _Amount 500 the purchase succeeds and
			// leaves 0.
			if ( XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= _Amount ) 
			{
				XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue -= _Amount;
				// GV_Save runs only after the deduction, so a failed check saves nothing.
				XML_DB.GV_Save ();
				Update_Label_money_now ();
				return true;
			} 
			else 
			{
				return false;
			}
		} 
		else if ( _buyT == 1 ) 
		{
			// Both balances are checked before either is deducted, so a shortfall in one leaves
			// both unchanged.
			if ( XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= ( _Amount / 2 ) && XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue >= XML_DB.g_lis_BaseValue_I[10].nValue )
			{
				XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue -= ( _Amount / 2 );
				XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue -= XML_DB.g_lis_BaseValue_I[10].nValue;
				XML_DB.GV_Save ();
				Update_Label_money_now ();
				return true;
			} 
			else 
			{
				return false;
			}
			
		} 
		else 
		{
			// Unknown purchase types charge nothing and save nothing.
			return false;
		}
	}		
}
