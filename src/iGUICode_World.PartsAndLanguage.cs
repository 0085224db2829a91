/*
 * Drives the vehicle parts screen, colour preview, multiplayer mode buttons, language-table
 * lookups and multiplayer result polling for the world UI. Every part operation reads the selected
 * car index from XML_DB.g_lis_GV_I[Sel_Car] and uses it to index XML_DB.lis_CarData, where each
 * part category 1–5 has a Sel (browsed grade), an L and a B field. Arrow buttons move the Sel
 * grade inside 0..max-1. Buy buttons find the cardetail row for that category and grade, charge
 * its price through CarDetail_Buying, and on success copy Sel into L and B and save. Load_Lang_XML
 * must fill g_lis_Lang before the text lookups, which search it linearly.
 */
using UnityEngine;
using iGUI;
using System;

public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// Scans every cardetail row whose nT equals _type and whose nLv equals the car's browsed grade
	/// for that category. Each match sends its price nP and _buyType to CarDetail_Buying. Only when
	/// that returns true is the grade written to both the L and B fields and GV_Save called.
	/// Example: _type 2 with nSel_Turret 3 matches the row nT=2, nLv=3. If several rows match, each
	/// is attempted in list order. A _type outside 1..5 changes no data but still refreshes the
	/// display.
	/// </summary>
	void CarDetail_buy(int _type, int _buyType) {
		switch( _type ) {
		case 1:
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel ) {
					if( CarDetail_Buying( _buyType, XML_DB.g_lis_cardetail[a].nP ) ) {
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel;
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Barrel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel;
						XML_DB.GV_Save();
					}
				}
			}

			// Copies the hover image into the normal state so the category's tab button stays
			// drawn as highlighted after the purchase attempt.
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case 2:
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret ) {
					if( CarDetail_Buying( _buyType, XML_DB.g_lis_cardetail[a].nP ) ) {
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret;	// 레밸&보유
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Turret = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret;
						XML_DB.GV_Save();
					}
				}
			}

			button92.style.normal.background = button92.style.onHover.background;
			break;
		case 3:
			button93.style.normal.background = button93.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor ) {
					if( CarDetail_Buying( _buyType, XML_DB.g_lis_cardetail[a].nP ) ) {
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor;
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Armor = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor;
						XML_DB.GV_Save();
					}
				}
			}
			
			break;
		case 4:
			button96.style.normal.background = button96.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine ) {
					if( CarDetail_Buying( _buyType, XML_DB.g_lis_cardetail[a].nP ) ) {
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine;
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine;
						XML_DB.GV_Save();
					}
				}
			}

			break;
		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks ) {
					if( CarDetail_Buying( _buyType, XML_DB.g_lis_cardetail[a].nP ) ) {
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks;
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nB_Tracks = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks;
						XML_DB.GV_Save();
					}
				}
			}
			
			break;
		default:
			break;
		}

		// Runs whether or not anything was bought, so the screen reflects the current coin and
		// part state either way.
		CarDetail_Display_FULL();
	}

	/// <summary>
	/// Uses the same row matching as CarDetail_buy: category equal to _type and level equal to the
	/// browsed grade. It only sets EnB to 0 on the matching rows, with no purchase check and no
	/// GV_Save call. It then re-highlights the category button and refreshes the full display.
	/// </summary>
	void CarDetail_Enable(int _type) {
	
		switch( _type ) {
		case 1:
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel ) {
					XML_DB.g_lis_cardetail[a].EnB = 0;
				}
			}

			button91.style.normal.background = button91.style.onHover.background;
			break;
		case 2:
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret ) {
					XML_DB.g_lis_cardetail[a].EnB = 0;
				}
			}
			
			button92.style.normal.background = button92.style.onHover.background;
			break;
		case 3:
			button93.style.normal.background = button93.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor ) {
					XML_DB.g_lis_cardetail[a].EnB = 0;
				}
			}
			
			break;
		case 4:
			button96.style.normal.background = button96.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine ) {
					XML_DB.g_lis_cardetail[a].EnB = 0;
				}
			}
			
			break;
		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for( int a = 0; a < XML_DB.g_lis_cardetail.Count; a++ ) {
				if( XML_DB.g_lis_cardetail[a].nT == _type && XML_DB.g_lis_cardetail[a].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks ) {
					XML_DB.g_lis_cardetail[a].EnB = 0;
				}
			}
			
			break;
		default:
			break;
		}
	
		CarDetail_Display_FULL();
	}

	/// <summary>
	/// Moves the browsed grade of the current category (g_n_Car_Detail_Sel) one step. A _dir of -1
	/// steps down and clamps at 0; a _dir of 1 steps up and clamps at nSet_MaX - 1. Any other
	/// value, such as the 0 the tab buttons pass, leaves the grade unchanged but still runs both
	/// display refreshes. Example: with a max of 5 and grade 4, pressing up gives 5, which is &gt;=
	/// 5, so the grade is set back to 4.
	/// </summary>
	void CarDetail_Grade_Arrow(int _dir) {
		// The upper bound depends on the category, so it is read before the switch using the same
		// selector.
		int nSet_MaX = XML_DB.Get_Max_CarDetail_Parts(g_n_Car_Detail_Sel);

		switch( g_n_Car_Detail_Sel ) {
		case 1:
			if( _dir == -1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel--;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel < 0 ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel = 0;
			} else if( _dir == 1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel++;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel >= nSet_MaX ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel = nSet_MaX - 1;
			}
			break;
		case 2:
			if( _dir == -1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret--;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret < 0 ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret = 0;
			} else if( _dir == 1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret++;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret >= nSet_MaX ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret = nSet_MaX - 1;
			}
			break;
		case 3:
			if( _dir == -1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor--;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor < 0 ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor = 0;
			} else if( _dir == 1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor++;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor >= nSet_MaX ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor = nSet_MaX - 1;
			}
			break;
		case 4:
			if( _dir == -1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine--;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine < 0 ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine = 0;
			} else if( _dir == 1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine++;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine >= nSet_MaX ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine = nSet_MaX - 1;
			}
			break;
		case 5:
			if( _dir == -1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks--;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks < 0 ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks = 0;
			} else if( _dir == 1 ) {
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks++;
				if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks >= nSet_MaX ) XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks = nSet_MaX - 1;
			}
			break;
		default:
			break;
		}
		
		// The category panel is redrawn before the full refresh, so the grade shown matches the
		// clamped value.
		CarDetail_Display_Update( g_n_Car_Detail_Sel );
		CarDetail_Display_FULL();
	}
	
	/// <summary>
	/// Reapplies the car's saved colour when one is stored (nColor of -1 means none). It then
	/// redraws with category 0 and clears the part selection.
	/// </summary>
	public void button90_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != -1 ) Change_Car_Skin( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor );

		CarDetail_Display_Update(0);
		CarDetail_Sel_Reset();
	}
	
	/// <summary>
	/// Opens the part category 1 tab. The tabs for categories 2, 3, 4 and 5 (buttons 92, 93, 96 and
	/// 97) follow the same sequence.
	/// </summary>
	public void button91_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Display_Update(1);
		// Direction 0 moves no grade; the call is used only for its refresh of the newly selected
		// category.
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_FULL();
	}
	
	public void button92_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Display_Update(2);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_FULL();
	}

	public void button93_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Display_Update(3);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_FULL();
	}

	public void button96_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Display_Update(4);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_FULL();
	}
	
	public void button97_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Display_Update(5);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_FULL();
	}

	/// <summary>
	/// Uses category 6, which has no case in CarDetail_Grade_Arrow, and unlike the tabs for 1–5
	/// does not call CarDetail_Display_FULL.
	/// </summary>
	public void button3_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Display_Update(6);
		CarDetail_Grade_Arrow(0);
		CarDetail_Sel_Reset();
	}

	/// <summary>
	/// Leaves the parts screen by disabling its sub-panels and re-enabling container31 and the
	/// labels and images hidden while browsing. It restores the saved skin so an unconfirmed colour
	/// preview is discarded.
	/// </summary>
	public void button94_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_Sel_Reset();

		container32.setEnabled(false);
		container33.setEnabled(false);
		container35.setEnabled(false);
		container36.setEnabled(false);
		container31.setEnabled(true);
		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != -1 ) Change_Car_Skin( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor );
		label48.setEnabled(true);
		label47.setEnabled(true);
		image126.setEnabled(true);
		image1.setEnabled(true);
		label5.setEnabled(true);
	}

	/// <summary>
	/// Records the colour in g_n_Cur_Sel_Car_Color and then repaints the model of the selected car.
	/// </summary>
	void Change_Car_Skin( int _nColor ) {
		g_n_Cur_Sel_Car_Color = _nColor;

		string sTargetName = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        // The tag is the string from g_lis_BaseValue_S[78] followed by the numeric value from
        // g_lis_GV_I[(int)eGV_I.Sel_Car].
        GameObject go = GameObject.FindWithTag( sTargetName );
        // Unity's GetComponentsInChildren also returns a component on the root object itself, so
        // every carSkin in the hierarchy gets the new skin.
        Component[] components = go.GetComponentsInChildren(typeof(carSkin));
        foreach(carSkin cScript in components)
        {
        	// The car index is passed along with the colour, so the skin chosen depends on both
        	// values.
        	cScript.Skin_Change( (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, _nColor );
        }		
    }

	/// <summary>
	/// Finds the selected car's tagged object the same way as Change_Car_Skin and calls BodyShow
	/// with the model id on every Shoot_Missile under it.
	/// </summary>
	void Change_Car_MLauncher( int _ModelID ) {
		string sTargetName = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        GameObject go = GameObject.FindWithTag( sTargetName );
        Component[] components = go.GetComponentsInChildren(typeof(Shoot_Missile));
        foreach(Shoot_Missile cScript in components)
        {
        	cScript.BodyShow( _ModelID );
        }		
    }

	/// <summary>
	/// Uses the same tagged-object lookup as Change_Car_MLauncher, but calls BodyShow on every
	/// Shoot_Gun component instead.
	/// </summary>
	void Change_Car_Gun( int _ModelID ) {
		print ("changing gun");
		string sTargetName = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        GameObject go = GameObject.FindWithTag( sTargetName );
        Component[] components = go.GetComponentsInChildren(typeof(Shoot_Gun));
        foreach(Shoot_Gun cScript in components)
        {
        	cScript.BodyShow( _ModelID );
        }		
    }

	/// <summary>
	/// Previews colour 0 on the model without saving it. The confirm button95 is enabled only when
	/// the preview differs from the saved nColor. Example: saved colour 2, tap here, 0 != 2, so
	/// button95 becomes enabled. Images 96, 97 and 100 do the same for colours 1, 2 and 3.
	/// </summary>
	public void image95_Click(iGUIImage caller){
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);

		Change_Car_Skin(0);
		
		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != 0 ) {
			button95.setEnabled(true);
		} else {
			button95.setEnabled(false);
		}
	}
	
	public void image96_Click(iGUIImage caller){
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);

		Change_Car_Skin(1);
		
		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != 1 ) {
			button95.setEnabled(true);
		} else {
			button95.setEnabled(false);
		}
	}
	
	public void image97_Click(iGUIImage caller){
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);

		Change_Car_Skin(2);
		
		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != 2 ) {
			button95.setEnabled(true);
		} else {
			button95.setEnabled(false);
		}
	}
	
	public void image100_Click(iGUIImage caller){
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);

		Change_Car_Skin(3);
		
		if( XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor != 3 ) {
			button95.setEnabled(true);
		} else {
			button95.setEnabled(false);
		}
	}

	public void button95_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		// Passes 1 to Car_Color_Action, whereas every preview tap passes 0.
		Car_Color_Action(1);
	}

// Modes

	public void button112_ClickUp(iGUIButton caller){
		// Each mode button marks itself passive and stores its mode number in g_n_Go2_MultiMode.
		// The numbers are 15 here, 20 for button138 and 25 for button139.
		button112.passive = true;
		g_n_Go2_MultiMode = 15;
	}
	
	public void button138_ClickUp(iGUIButton caller){
		button138.passive = true;
		g_n_Go2_MultiMode = 20;
	}
	
	public void button139_ClickUp(iGUIButton caller){
		button139.passive = true;
		g_n_Go2_MultiMode = 25;
	}

	void Load_Lang_XML() {
		// Clearing first means a reload, for example after a language change, replaces the table
		// instead of appending a second copy.
		g_lis_Lang.Clear();
		
		// The resource path joins "xml/", the table name and the language suffix, so each language
		// needs its own asset under Resources.
		TextAsset langAsset = (TextAsset)Resources.Load( "xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
		string textasset = langAsset.ToString();
		XMLInStream xmlInStream = new XMLInStream(textasset);
		
		// Each BTN element becomes one clsLang entry, kept in file order. Because every lookup
		// returns the first match, an earlier duplicate Var/SEQ or Name/SEQ pair hides a later
		// one.
		xmlInStream.List("BTN", entryStream => {
			string sName;
			int nSeq;
			string sVar, sTEXT;
			float fDFS;
			entryStream
				.Attribute("Name", out sName)
				.Attribute("Var", out sVar)
				.Attribute("SEQ", out nSeq)
				.Attribute("DFS", out fDFS)
				.Attribute("TEXT", out sTEXT);

			clsLang cT = new clsLang();
			cT.Name = sName;
			cT.SEQ = nSeq;
			cT.VAR = sVar;
			cT.fDFS = fDFS;
			// The stored text goes through XML_TO_STRING_ADD_LineBreak first, so lookups return
			// the converted string rather than the raw attribute.
			cT.sTEXT = XML_TO_STRING_ADD_LineBreak(sTEXT);
			g_lis_Lang.Add(cT);
		});
	}

	/// <summary>
	/// Returns true when any entry has both the given VAR and SEQ; it checks the same key that
	/// Get_VAR_Text and Get_VAR_DFS use.
	/// </summary>
	public bool CHK_VAR_Exist( string strVar, int nSeq ) {
		for( int a = 0; a < g_lis_Lang.Count; a++ ) {
			if( g_lis_Lang[a].VAR == strVar && g_lis_Lang[a].SEQ == nSeq ) return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the text of the first entry matching VAR and SEQ, or the literal "none" when nothing
	/// matches, so callers should not treat "none" as real text.
	/// </summary>
	public string Get_VAR_Text( string strVar, int nSeq ) {
		string sResult = "none";
		for( int a = 0; a < g_lis_Lang.Count; a++ ) {
			if( g_lis_Lang[a].VAR == strVar && g_lis_Lang[a].SEQ == nSeq ) return g_lis_Lang[a].sTEXT;
		}
		return sResult;
	}

	/// <summary>
	/// Returns the matching entry's fDFS scaled by the screen aspect ratio divided by 1.777. A
	/// screen whose ratio is 1.777 gives a factor of 1. Example: 1024x768 gives 1.333 / 1.777 ≈
	/// 0.75, so an fDFS of 0.6 becomes about 0.45. With no match it returns 0.5 unscaled.
	/// </summary>
	public float Get_VAR_DFS( string strVar, int nSeq ) {
		float fRes = 0.5f;

		float tX = (float)Screen.width / (float)Screen.height;
		tX /= 1.777f;
			
		for( int a = 0; a < g_lis_Lang.Count; a++ ) {
			if( g_lis_Lang[a].VAR == strVar && g_lis_Lang[a].SEQ == nSeq ) return g_lis_Lang[a].fDFS * tX;
		}
		return fRes;
	}
	
	/// <summary>
	/// Matches on Name instead of VAR and shares the "none" fallback of Get_VAR_Text.
	/// </summary>
	public string XML_Get_ITEM_Text(string strName, int nSeq) {
		string sResult = "none";
		for( int a = 0; a < g_lis_Lang.Count; a++ ) {
			if( g_lis_Lang[a].Name == strName && g_lis_Lang[a].SEQ == nSeq ) return g_lis_Lang[a].sTEXT;
		}
		return sResult;
	}

// Multi 처리

	void Multi_Update() {
		// Polls NetCoreWork shared state each call and does nothing while container19 is enabled.
		// Stage 10 always switches to the waiting UI. A positive result score shows the ranking
		// screen once. Stages 20 and 30 switch UI only after any pending score has been consumed.
		if(container19.enabled == true) return;

		// Stage 10 is moved to 1, so this branch runs once per arrival. Setting g_b_ReqUpdate and
		// broadcasting statistics follows the UI switch.
		if( NetCoreWork.g_n_Stage == 10 ) {
			NetCoreWork.g_n_Stage = 1;
			iGUICode_ggs.root2.setEnabled(true);
// goods root
			container2.setEnabled(false);
			container6.setEnabled(true);
// 강제 재입장한 경위우에 메인으로 가지 않고 대기실로 가게 함

			iGUICode_ggs.container1.setEnabled(false);
			iGUICode_ggs.container3.setEnabled(true);
			
			root1.setEnabled(false);
			
			NetCoreWork.g_b_ReqUpdate = true;
			NetCoreWork.Send2All_MyStatistics();
		}
		
		// A positive score shows the result and the two stat values for the mode: entries 41/42
		// for modes 15 and 20, and entries 68/69 for the multiplayer mode. It then hides the main
		// containers and opens rank input.
		if( NetCoreWork.g_Result_Score_Got > 0 ) {
			label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 ) {
				label52.label.text = XML_DB.g_lis_GV_I[41].nValue.ToString();
				label3.label.text = XML_DB.g_lis_GV_I[42].nValue.ToString();
			}
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay ) {
				label52.label.text = XML_DB.g_lis_GV_I[68].nValue.ToString();
				label3.label.text = XML_DB.g_lis_GV_I[69].nValue.ToString();
			}

			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);

			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 ) RankInputShow(15);
			if( (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay ) RankInputShow(25);

			// Zeroing the score makes this block run once per result and lets the stage 20 and 30
			// branches below proceed on later calls.
			NetCoreWork.g_Result_Score_Got = 0;
		}
		
		// Stage 20 makes the same transition as stage 10, but only once no score is pending. Here
		// statistics are sent before g_b_ReqUpdate is set.
		if( NetCoreWork.g_n_Stage == 20 ) {
			if( NetCoreWork.g_Result_Score_Got == 0 ) {
				if( container19.enabled == false ) {
					NetCoreWork.g_n_Stage = 1;
// goods root
					container2.setEnabled(false);
					container6.setEnabled(true);
					
					iGUICode_ggs.root2.setEnabled(true);
					iGUICode_ggs.container1.setEnabled(false);
					iGUICode_ggs.container3.setEnabled(true);
					
					root1.setEnabled(false);

					NetCoreWork.Send2All_MyStatistics();
					NetCoreWork.g_b_ReqUpdate = true;
				}
			}
		}
		
		// Stage 30 returns the stage to 0 and hides root1 without enabling iGUICode_ggs.container3
		// or sending statistics.
		if( NetCoreWork.g_n_Stage == 30 ) {
			if( NetCoreWork.g_Result_Score_Got == 0 ) {
				if( container19.enabled == false ) {
					NetCoreWork.g_n_Stage = 0;
// goods root
					container2.setEnabled(false);
					container6.setEnabled(true);
					
					iGUICode_ggs.root2.setEnabled(true);
					iGUICode_ggs.container1.setEnabled(false);
					
					root1.setEnabled(false);
					
					NetCoreWork.g_b_ReqUpdate = true;
				}
			}
		}
	}

	void Check_IAP_AMZ_Done() {
		if( g_n_PlatformID != 4 ) return;
	}
	void Check_IAP_IOS_Done() {
	}
	void Check_IAB_Done() {
		if( g_n_PlatformID != 0 ) return;
	}

	public void button102_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		// Passes the current category to CarDetail_Select.
		CarDetail_Select(g_n_Car_Detail_Sel);
	}

	public void button103_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		// A _buyType of 0 is passed to CarDetail_Buying; button104 passes 1. The category redraw
		// runs after CarDetail_buy's own full refresh.
		CarDetail_buy(g_n_Car_Detail_Sel, 0);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}

	public void button104_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		CarDetail_buy(g_n_Car_Detail_Sel, 1);
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}
	
	public void button100_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		// The down arrow; button101 passes 1 to step the browsed grade up, and both stay clamped
		// to the category range.
		CarDetail_Grade_Arrow(-1);
	}

	public void button101_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Grade_Arrow(1);
	}

}
