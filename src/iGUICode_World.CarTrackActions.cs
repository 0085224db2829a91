/*
 * Drives the buy panel for the selected car and the selected track scene: each method either
 * refreshes the price labels and button states or, when asked to buy, checks funds, deducts the
 * cost and unlocks the item. The action type and the price type are matched against entries of
 * XML_DB.g_lis_BaseValue_S, and the item comes from XML_DB.g_lis_GV_I (the Sel_Car slot for cars,
 * slot 51 for scenes). A successful buy writes nLock 0 into lis_CarData or lis_SceneData, bumps a
 * counter, saves through XML_DB.GV_Save and shows RankInputShow. Each buy ends by calling its own
 * refresh branch again, so the buttons match the new state.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public partial class iGUICode_World : MonoBehaviour{
	/// <summary>
	/// Refresh and buy for the car at index g_lis_GV_I[Sel_Car]; that index reads both g_lis_Car
	/// (prices, EnB) and lis_CarData (nLock), so both lists must hold that index. _PriceType picks
	/// one price field: Price, Price_PLAY, PriceT0 or PriceT1.
	/// </summary>
	void Car_Action(string _actType, string _PriceType){
		// Refresh branch: the label text is set first, then the lock and EnB state decide which
		// controls are enabled and which are passive.
		if(((ObscuredString)_actType)==XML_DB.g_lis_BaseValue_S[79].sValue){
			string s_Button = XML_Get_ITEM_Text("button66",0);
			string[] sArr_ParsePrice;
			// PriceT0 holds three underscore-separated integers. For "500_20_3" the label becomes
			// the button text, then " $500", then the g_lis_BaseValue_S[70] text, then "20 FBs:
			// 3". Fewer than three parts makes the index lookup throw.
			if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
				string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT0;
				sArr_ParsePrice = sPrice.Split('_');
				button66.label.text = s_Button+" $"+sArr_ParsePrice[0]+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1]+" FBs: "+sArr_ParsePrice[2];
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
				string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT1;
				sArr_ParsePrice = sPrice.Split('_');
				button67.label.text = s_Button+" $"+sArr_ParsePrice[0]+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1];
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[183].sValue){
				// This type writes a plain price on button67, while the matching Price check at
				// index 80 below writes to button66.
				button67.label.text = s_Button+" $"+XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price.ToString();
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue){
				// "c0" formats Price as currency with no decimals, using the current culture.
				button66.label.text = s_Button+" "+XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price.ToString("c0");
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){
				string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price_PLAY;
				sArr_ParsePrice = sPrice.Split('_');
				// Only the first part is reformatted as currency; the second part is added as raw
				// text. Both parts must exist.
				int iPrice=int.Parse(sArr_ParsePrice[0]);
				button67.label.text = s_Button+" "+iPrice.ToString("c0")+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1];
			}
			// nLock 0 is the state a purchase writes, so an owned car has every buy control turned
			// off.
			if(((ObscuredInt)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock)==((ObscuredInt)0)){
				button31.setEnabled(false);
				button66.setEnabled(false);
				button67.setEnabled(false);
				label122.setEnabled(false);				
				button32.setEnabled(false);
			}
			// Locked car with EnB 1: only button31 stays enabled and none of the buy controls are
			// offered.
			if(((ObscuredInt)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock)==((ObscuredInt)1) &&
			   ((ObscuredInt)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].EnB )==((ObscuredInt)1)     ){
				button31.setEnabled(true);
				button66.setEnabled(false);
				button67.setEnabled(false);
				label122.setEnabled(false);				
				button32.setEnabled(false);
			}
			// Locked car with EnB 0 can be bought. Each price type below enables its button but
			// leaves it passive until every currency check passes.
			if(((ObscuredInt)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock)==((ObscuredInt)1) && 
			   ((ObscuredInt)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].EnB )==((ObscuredInt)0)     ){
				button31.setEnabled(false);				
				// button32 is enabled only while g_b_Hide_Add_Button is false. No branch in this
				// method turns it off again.
				if(!g_b_Hide_Add_Button){
					button32.setEnabled(true);
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue){
					button66.setEnabled(true);
					button66.passive=true;
					// Example: Money_Now 1200 and Price 1000 clear passive. A Price of 0 never
					// passes, so a car with no cash price keeps its button passive.
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price &&
					   XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price>0){
						button66.passive=false;
					}
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){
					button67.passive=true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price_PLAY;
					sArr_ParsePrice = sPrice.Split('_');
					int iPrice=int.Parse(sArr_ParsePrice[0]);
					int iPrice2=int.Parse(sArr_ParsePrice[1]);
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
						button67.passive=false;
						// button66.enabled is not set on this path during this call. label122
						// therefore depends on the state an earlier refresh left behind, so the
						// order in which the caller refreshes the price types matters.
						if(button66.enabled){
							label122.setEnabled(true);
						}else{
							label122.setEnabled(false);
						}
					}
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
					button66.setEnabled(true);
					button66.passive=true;
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT0;
					sArr_ParsePrice = sPrice.Split('_');
					int iPrice=int.Parse(sArr_ParsePrice[0]);
					int iPrice2=int.Parse(sArr_ParsePrice[1]);
					int iPrice3=int.Parse(sArr_ParsePrice[2]);
					// All three balances must cover their parts. The third part is compared with
					// g_lis_GV_I[23], and iPrice must be positive.
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) &&
					   XML_DB.g_lis_GV_I[23].nValue>=((ObscuredInt)iPrice3) && iPrice>0){
						button66.passive=false;
					}
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
					button67.passive=true;
					button67.setEnabled(true);
					label122.setEnabled(true);
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT1;
					sArr_ParsePrice = sPrice.Split('_');
					int iPrice=int.Parse(sArr_ParsePrice[0]);
					int iPrice2=int.Parse(sArr_ParsePrice[1]);
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
						button67.passive=false;
						if(button66.enabled){
							label122.setEnabled(true);
						}else{
							label122.setEnabled(false);
						}
					}
				}
			}
		}
		// Buy branch. It does nothing unless the car is still locked (nLock 1). Each price type
		// then repeats the same test the refresh branch used before it deducts anything.
		if(((ObscuredString)_actType)==XML_DB.g_lis_BaseValue_S[114].sValue){
			if(!g_b_Hide_Add_Button){
				button32.setEnabled(true);
			}
			if(((ObscuredInt)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock)==((ObscuredInt)1)){
				// Example: Money_Now 1500 and Price 1000 leave 500 and unlock the car. The
				// deduction and the unlock happen before GV_Save, so the saved data holds both.
				if((((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue &&
					XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price &&
				   	XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price>0)){
					XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price;//花錢買車所以錢要扣掉
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock=0;
					// g_lis_GV_I[29] counts car purchases. Each successful price type raises it by
					// exactly one.
					XML_DB.g_lis_GV_I[29].nValue++;
					XML_DB.GV_Save();	
					RankInputShow(game_mode_state.In_BuyCar);
				}
				// These checks are separate ifs, not else-ifs. Only the one that matches
				// _PriceType can act, and the unlock applies just to the current car.
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price_PLAY;
					string[] sArr = sPrice.Split('_');
					int iPrice=int.Parse(sArr[0]);
					int iPrice2=int.Parse(sArr[1]);
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
						XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
						XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock=0;
						XML_DB.g_lis_GV_I[29].nValue++;
						XML_DB.GV_Save();
						RankInputShow(game_mode_state.In_BuyCar);
					}
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT0;
					string[] sArr = sPrice.Split('_');
					int iPrice=int.Parse(sArr[0]);
					int iPrice2=int.Parse(sArr[1]);
					int iPrice3=int.Parse(sArr[2]);
					// On success the third currency, g_lis_GV_I[23], is deducted along with money
					// and Monster_Crush.
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) &&
					   XML_DB.g_lis_GV_I[23].nValue>=((ObscuredInt)iPrice3) && iPrice>0){
						XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
						XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
						XML_DB.g_lis_GV_I[23].nValue-=iPrice3;//花錢買車所以飛馬布團要扣掉
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock=0;
						XML_DB.g_lis_GV_I[29].nValue++;
						XML_DB.GV_Save();	
						RankInputShow(game_mode_state.In_BuyCar);
					}
				}
				if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
					string sPrice = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].PriceT1;
					string[] sArr = sPrice.Split('_');
					int iPrice=int.Parse(sArr[0]);
					int iPrice2=int.Parse(sArr[1]);
					if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
					   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
						XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
						XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
						XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock=0;
						XML_DB.g_lis_GV_I[29].nValue++;
						XML_DB.GV_Save();	
						RankInputShow(game_mode_state.In_BuyCar);
					}
				}
				// This runs whether or not a purchase happened. After a buy, nLock is 0, so the
				// refresh disables every buy control. After a failed buy, the passive states are
				// recomputed unchanged.
				Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);//再次檢查是否滿足購買
				Update_Label_money_now();
				sel_car();
			}
		}
	}
	/// <summary>
	/// Same refresh and buy flow as Car_Action, but for the scene at index g_lis_GV_I[51]. A scene
	/// is also offered only when the scene before it is no longer locked.
	/// </summary>
	void Scene_Action(string _actType, string _PriceType){
		if(((ObscuredString)_actType)==XML_DB.g_lis_BaseValue_S[79].sValue){
			string s_Button = XML_Get_ITEM_Text("button68",0);
			string[] sArr_ParsePrice;
			if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
				// The scene index comes from g_lis_GV_I[51] and must be valid for g_lis_Scene and
				// lis_SceneData alike.
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT0;
				sArr_ParsePrice = sPrice.Split('_');
				button68.label.text = s_Button+" $"+sArr_ParsePrice[0]+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1]+" FBs: "+sArr_ParsePrice[2];
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT1;
				sArr_ParsePrice = sPrice.Split('_');
				// As with cars, the PriceT1 and Price_PLAY labels go on button69, while the
				// PriceT0 and Price labels go on button68.
				button69.label.text = s_Button+" $"+sArr_ParsePrice[0]+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1];
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue){
				button68.label.text = s_Button+" "+XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price.ToString("c0");
			}
			else if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price_PLAY;
				sArr_ParsePrice = sPrice.Split('_');
				int iPrice=int.Parse(sArr_ParsePrice[0]);
				button69.label.text = s_Button+" "+iPrice.ToString("c0")+XML_DB.g_lis_BaseValue_S[70].sValue+sArr_ParsePrice[1];
			}
			// An owned scene turns off all buy controls and label16, and turns on button16.
			if(((ObscuredInt)XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock)==((ObscuredInt)0)){
				button17.setEnabled(false);
				button68.setEnabled(false);
				button69.setEnabled(false);
				label123.setEnabled(false);
				button18.setEnabled(false);
				button16.setEnabled(true);//發現目前望上為黑為鎖的狀態如果是第一個 需要搭配離開基因鑽石
				label16.setEnabled(false);
			}
			// Locked scene with EnB 1: only button17 is enabled. button16 and the buy controls are
			// off.
			if((((ObscuredInt)XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock)==((ObscuredInt)1)
			    && ((ObscuredInt)XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].EnB)==((ObscuredInt)1)) ){
				button68.setEnabled(false);
				button69.setEnabled(false);
				label123.setEnabled(false);
				button18.setEnabled(false);
				button16.setEnabled(false);
				button17.setEnabled(true);
			}
			if((((ObscuredInt)XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock)==((ObscuredInt)1) && 
			    ((ObscuredInt)XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].EnB)==((ObscuredInt)0))){
				button17.setEnabled(false);				
				//檢查前面是否有開放
				int nPrevIdx = XML_DB.g_lis_GV_I[51].nValue-1;
				// Starts as true, so scene index 0, which has no predecessor, is always treated as
				// open.
				bool bPredecessorOpen=true;
				
				label16.setEnabled(false);
				// Example: for scene 3, scene 2 is checked. If it still has nLock 1, label16
				// appears, the buy controls are disabled and the price-type checks below are
				// skipped.
				if(nPrevIdx>=0){
					if(nPrevIdx<XML_DB.lis_SceneData.Count){
						if(((ObscuredInt)XML_DB.lis_SceneData[nPrevIdx].nLock)==((ObscuredInt)1)){
							label16.setEnabled(true);
							button68.setEnabled(false);
							button69.setEnabled(false);
							label123.setEnabled(false);
							button18.setEnabled(false);
							bPredecessorOpen=false;
						}
					}
				}
				// Reached only when the predecessor is unlocked or absent. The rest mirrors the
				// car refresh logic, using button68/button69 and label123.
				if(bPredecessorOpen){
					if(!g_b_Hide_Add_Button){
						button18.setEnabled(true);
					}
					button16.setEnabled(false);//前置尋找沒有黑色鎖的狀態所以可以執行購買提示
					if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue){
						button68.setEnabled(true);
						button68.passive=true;
						if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price
						   && XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price>0){
							button68.passive=false;
						}
					}
					if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){
						button69.passive=true;
						button69.setEnabled(true);
						label123.setEnabled(true);
						string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price_PLAY;
						sArr_ParsePrice = sPrice.Split('_');
						int iPrice=int.Parse(sArr_ParsePrice[0]);
						int iPrice2=int.Parse(sArr_ParsePrice[1]);
						if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
						   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
							button69.passive=false;
							// As in the car flow, button68.enabled reflects an earlier refresh,
							// because this path does not set it.
							if(button68.enabled){
								label123.setEnabled(true);
							}else{
								label123.setEnabled(false);
							}
						}
					}
					if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
						button68.setEnabled(true);
						button68.passive=true;
						string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT0;
						sArr_ParsePrice = sPrice.Split('_');
						int iPrice=int.Parse(sArr_ParsePrice[0]);
						int iPrice2=int.Parse(sArr_ParsePrice[1]);
						int iPrice3=int.Parse(sArr_ParsePrice[2]);
						if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
						   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) &&
						   XML_DB.g_lis_GV_I[23].nValue>=((ObscuredInt)iPrice3) && iPrice>0){
							button68.passive=false;
						}
					}
					if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
						button69.passive=true;
						button69.setEnabled(true);
						label123.setEnabled(true);
						string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT1;
						sArr_ParsePrice = sPrice.Split('_');
						int iPrice=int.Parse(sArr_ParsePrice[0]);
						int iPrice2=int.Parse(sArr_ParsePrice[1]);

						if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
						   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
							button69.passive=false;
							if(button68.enabled){
								label123.setEnabled(true);
							}else{
								label123.setEnabled(false);
							}
						}
					}
				}
			}
		}
		// Buy branch for scenes. The locked test sits in the same condition as the action type, so
		// an owned scene skips the whole block, including the refresh call at the end.
		if(((ObscuredString)_actType)==XML_DB.g_lis_BaseValue_S[114].sValue && 
		   ((ObscuredInt)XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock)==((ObscuredInt)1) ){
			if((((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[80].sValue &&
			    XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price &&
			    XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price>0) ){
				XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price;//花錢買車所以錢要扣掉
				XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock=0;
				// g_lis_GV_I[30] counts scene purchases and goes up once per successful buy.
				XML_DB.g_lis_GV_I[30].nValue++;
				// The map is redrawn after nLock is cleared, so it shows the scene as unlocked,
				// and this happens before the data is saved.
				sel_track_show_map();
				XML_DB.GV_Save();	
				RankInputShow(1);
			}
			if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[81].sValue){		
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].Price_PLAY;
				string[] sArr = sPrice.Split('_');
				int iPrice=int.Parse(sArr[0]);
				int iPrice2=int.Parse(sArr[1]);
				if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
				   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
					XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
					XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
					XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock=0;
					XML_DB.g_lis_GV_I[30].nValue++;
					sel_track_show_map();
					XML_DB.GV_Save();	
					RankInputShow(1);
				}
			}
			
			if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[181].sValue){
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT0;
				string[] sArr = sPrice.Split('_');
				int iPrice=int.Parse(sArr[0]);
				int iPrice2=int.Parse(sArr[1]);
				int iPrice3=int.Parse(sArr[2]);
				// All three balances must cover PriceT0. g_lis_GV_I[23] pays the third part.
				if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
				   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) &&
				   XML_DB.g_lis_GV_I[23].nValue>=((ObscuredInt)iPrice3) && iPrice>0){
					XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
					XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
					XML_DB.g_lis_GV_I[23].nValue-=iPrice3;//花錢買車所以飛馬布團要扣掉
					XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock=0;
					XML_DB.g_lis_GV_I[30].nValue++;
					sel_track_show_map();
					XML_DB.GV_Save();	
					RankInputShow(1);
				}
			}
			if(((ObscuredString)_PriceType)==XML_DB.g_lis_BaseValue_S[182].sValue){
				string sPrice = XML_DB.g_lis_Scene[(int)XML_DB.g_lis_GV_I[51].nValue].PriceT1;
				string[] sArr = sPrice.Split('_');
				int iPrice=int.Parse(sArr[0]);
				int iPrice2=int.Parse(sArr[1]);
				if(XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue>=((ObscuredInt)iPrice) &&
				   XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue>=((ObscuredInt)iPrice2) && iPrice>0){
					XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue-=iPrice;//花錢買車所以錢要扣掉
					XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue-=iPrice2;//花錢買車所以陌葵錢要扣掉
					XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock=0;
					XML_DB.g_lis_GV_I[30].nValue++;
					sel_track_show_map();
					XML_DB.GV_Save();	
					RankInputShow(1);
				}
			}
			// Re-runs the refresh for the same price type, so the buttons reflect the new nLock
			// and the reduced balances, and then the money label is updated.
			Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);//再次檢查是否滿足購買
			Update_Label_money_now();
		}
	}
}
