/*
 * Drives the world menu screen: mode switching, swipe navigation, a timed splash sequence and the
 * opening fade, plus coroutines that POST game data to remote URLs. Each POST builds a WWWForm
 * whose field names come from XML_DB.g_lis_BaseValue_S and adds a lowercase SHA-256 hex of
 * selected values joined with the CheckKey string. The request goes out through HTTP.Request. On
 * certain replies ("done0", "done1", "PassInit0_"/"PassInit1_") the reply is split into tokens
 * that update UID, the server time gap, coins and version status, and the changes are stored with
 * XML_DB.GV_Save. Timed parts advance one step per call using Time.deltaTime, keeping their
 * progress in fields such as g_CMobile_nStage and g_f_Open_FadeOutRate. Post_GameInit sets
 * g_str_Version_Status, which Update_version_status later reads.
 */
using System.IO;
using Object = System.Object;
using System.Text;
using System.Security.Cryptography;  
using System.Collections;
using System.Collections.Generic; //for List
using UnityEngine;
using iGUI;


public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// Acts only when g_n_Go2_MultiMode is 15, 20 or 25. Each case resets the flag to 0 before the
	/// next check, so at most one block runs per call and it does not repeat. It stores the mode in
	/// GV_I.GO2_mode, swaps root1 for iGUICode_ggs.root2 and resets NetCoreWork.
	/// </summary>
	void Go2MultiMode(){
		if(g_n_Go2_MultiMode == 15){
			button112.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue = 15;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}
		if(g_n_Go2_MultiMode == 20){
			button138.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue = 20;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}
		if(g_n_Go2_MultiMode == 25){
			// The banner is hidden only when the platform id is 2; mode 25 stores the
			// Pmode_MultiPlay enum value rather than the literal 25.
			if(XML_DB.g_n_PlatformID == 2){
				cdo_adv_work.Act_Hide_Banner();
			}
			button139.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue = (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}

	}

	/// <summary>
	/// While NetCoreWork.g_b_BToothLock is set, button112 is disabled and shows item text 1; when
	/// the lock clears it becomes clickable again, but its label is left as it was.
	/// </summary>
	void Net_Update(){
		if(NetCoreWork.g_b_BToothLock){
			button112.passive = true;
			button112.label.text = XML_Get_ITEM_Text("button112",1);
		}else{
			button112.passive = false;
		}
		
	}

	/// <summary>
	/// The swipe angle is sorted into quarters: [45,135) is up, [135,225) is left, [225,315) is
	/// down, and anything else (below 45 or 315 and above) is right. For example, 180 counts as
	/// left and 10 as right. Only left and right do anything, and only while containers 21, 19, 27,
	/// 28, 29 and 30 are all hidden.
	/// </summary>
	void OnSwipe(SwipeInfo sw) {
		if(sw.angle >= 45f && sw.angle<135f){
			Debug.Log("swipe up");
		}else if(sw.angle>= 135f && sw.angle<225f){
			if(!container21.enabled && !container19.enabled && !container27.enabled 
			   && !container28.enabled && !container29.enabled && !container30.enabled
			   ){
				Debug.Log("swipe left");
				// On a left swipe, the car check and the track check are separate ifs, so both can
				// run on one swipe if both screens are enabled.
				if(container31.enabled && container15.enabled && image143.enabled){
					Car_Sel_Next();
				}
				if(container11.enabled && image109.enabled){
					Sel_Track_Next();
					// After the track changes, the track event and track picture elements are
					// refreshed through Scene_Action with the container prefix.
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.prefix_container)].sValue,XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.suffix_TrackEvent)].sValue);
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.prefix_container)].sValue,XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.suffix_RaceTrackPic)].sValue);
				}
			}
		}else if(sw.angle >= 225f && sw.angle<315f){
			Debug.Log("swipe down");
		}else{
			if(!container21.enabled && !container19.enabled && !container27.enabled 
			   && !container28.enabled && !container29.enabled && !container30.enabled
			   ){
				// On a right swipe, an enabled car screen takes priority: the track branch is
				// skipped even when image142 is hidden and no car change happens.
				if(container31.enabled && container15.enabled){
					if(image142.enabled){
						Car_Sel_Prev();
					}
				}else if(container11.enabled && image108.enabled){
					Sel_Track_Prev();
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.prefix_container)].sValue,XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.suffix_TrackEvent)].sValue);
					Scene_Action(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.prefix_container)].sValue,XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.suffix_RaceTrackPic)].sValue);
				}
				Debug.Log("swipe right");
			}
		}
	}


	void OnEnable()
	{
	}
    
    void OnDisable()
    {
	}
    void OnOn(Vector2 pos)
    {
    }

	/// <summary>
	/// Steps a staged splash once per call, only while container17 is shown. Stage 0 resets the
	/// timer. Stage 5 waits more than 1 s, then hides image172. Stage 10 starts the animations on
	/// images 166–168. Stage 15 swaps each image for its static counterpart at 0.7 s, 1.0 s and 1.3
	/// s, then finishes after 4 s.
	/// </summary>
	void ChinaMobile_SlotShow(){
		if(!container17.enabled){
			return;
		}
		switch(g_CMobile_nStage){
			case 0:
				g_CMobile_fTime = 0;
				g_CMobile_nStage = 5;
				break;
			case 5:
				g_CMobile_fTime += Time.deltaTime;
				if(g_CMobile_fTime > 1){
					image172.setEnabled(false);
					g_CMobile_fTime = 0;
					g_CMobile_nStage = 10;
				}
				break;
			case 10:
				image166.setEnabled(true);
				iGUITextureAnimation a = image166.getTextureAnimation("animation1");
				a.playFromStart();

				image167.setEnabled(true);
				a = image167.getTextureAnimation("animation1");
				a.playFromStart();

				image168.setEnabled(true);
				a = image168.getTextureAnimation("animation1");
				a.playFromStart();

				g_CMobile_nStage = 15;
				g_CMobile_fTime = 0;
				break;
			case 15:
				g_CMobile_fTime += Time.deltaTime;
				// Stage 15 runs on every call, so the !image169.enabled guard makes the
				// stop-and-swap happen once; the next two checks use the same pattern.
				if(g_CMobile_fTime > .7 && !image169.enabled){
					a = image166.getTextureAnimation("animation1");
					a.stop();
					image166.setEnabled(false);
					image169.setEnabled(true);
				}
				if(g_CMobile_fTime > 1 && !image170.enabled){
					a = image167.getTextureAnimation("animation1");
					a.stop();
					image167.setEnabled(false);
					image170.setEnabled(true);
				}

				if(g_CMobile_fTime > 1.3 && !image171.enabled){
					a = image168.getTextureAnimation("animation1");
					a.stop();
					image168.setEnabled(false);
					image171.setEnabled(true);
				}

				// Hands over to container1, which Opening_Show fades. The stage goes back to 0 so
				// the sequence can replay when container17 is shown again.
				if(g_CMobile_fTime > 4){
					container17.setEnabled(false);
					container1.setEnabled(true);
					g_CMobile_fTime = 0;
					g_CMobile_nStage = 0;
					setup_message_sound_update(false);
				}
				break;
		}
	}

	/// <summary>
	/// Runs only while container1 is shown and g_b_DynamCreate is set. The rate drops by deltaTime
	/// each call, and opacity follows it only once it is below 1, so any amount above 1 acts as a
	/// hold. For example, starting from 2, the container stays opaque for about 1 s, fades from 1
	/// to 0 over the next second, and is then disabled.
	/// </summary>
	void Opening_Show(){
		if(!container1.enabled){
			return;
		}

		if(!g_b_DynamCreate){
			return;
		}

		g_f_Open_FadeOutRate -= Time.deltaTime;
		if( g_f_Open_FadeOutRate<1f ){
			container1.opacity = g_f_Open_FadeOutRate;
		}
		if(g_f_Open_FadeOutRate < 0){
			// Disabling container1 also stops further calls from doing anything; container2 then
			// accepts input and the banner is shown.
			container1.setEnabled(false);
			container2.passive = false;
			cdo_adv_work.Act_Show_Banner();
		}
	}




	/// <summary>
	/// Sets GV_I entries 13 and 14 to 1 and saves them. It then shows container17, which starts the
	/// ChinaMobile_SlotShow sequence, since that method runs only while container17 is enabled.
	/// </summary>
	public  void button1_ClickUp(iGUIButton caller){
		XML_DB.g_lis_GV_I[13].nValue = 1;
		XML_DB.g_lis_GV_I[14].nValue = 1;

		XML_DB.GV_Save();


		container17.setEnabled(true);
		container18.setEnabled(false);
		XML_DB.SndEffect_Play(1);
	}
	
	/// <summary>
	/// Same flow as button1, but stores 0 in both entries.
	/// </summary>
	public  void button2_ClickUp(iGUIButton caller){
		XML_DB.g_lis_GV_I[13].nValue = 0;
		XML_DB.g_lis_GV_I[14].nValue = 0;
		XML_DB.GV_Save();
		
		container17.setEnabled(true);
		container18.setEnabled(false);
		XML_DB.SndEffect_Play(1);
	}
	//----------------------------------------------------------
	IEnumerator PostText(string strText){
		// The hash covers only the CheckKey string, not the posted text. Sha256Hex returns
		// uppercase hex, so ToLower is applied here, as in every post below.
		string hash = Sha256Hex(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostText_T)].sValue, strText);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		HTTP.Request www = new HTTP.Request((string)g_PostText, form);
		yield return www.Send();
	}

	IEnumerator PostAddCoins(string name,int _coins){
		
		// The coin count is string-joined in front of the key, so 50 coins hashes "50" followed by
		// the key.
		string hash = Sha256Hex(_coins + XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,(int)(XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UDID)].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_Name)].sValue, XML_DB.g_Rec_Name);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_AddCoins)].sValue, _coins);

		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType)].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);

		HTTP.Request www = new HTTP.Request((string)g_PostAddCoinsUrl, form);
		yield return www.Send();
		if(www.response.Text == "done"){
		}
	}

	/// <summary>
	/// Hashes the order id joined with the key and sends the order, product, purchase time and
	/// client type and version. The reply is printed.
	/// </summary>
	IEnumerator PostPurchased(string _orderID,string _productID,string _strPTime){
		string hash = Sha256Hex(_orderID + XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,(int)(XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UDID)].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPurchase_OId)].sValue, _orderID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPurchase_PId)].sValue, _productID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPurchase_PTime)].sValue, _strPTime);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType)].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPurchase_ClientVer)].sValue, g_str_PlatformVer);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		
		HTTP.Request www = new HTTP.Request((string)g_PostPurchased, form);
		yield return www.Send();
		print(www.response.Text);
		if(www.response.Text == "done"){
		}
	}
	/// <summary>
	/// Hides image203 before sending. A reply containing "done0" means success with the existing
	/// UID; "done1" means success with a new UID in the second token; anything else shows image203
	/// and button41 again.
	/// </summary>
	IEnumerator PostScoreT3(int _UID, string _name, int TScore, int DScore, int ncarID) {
		image203.setEnabled(false);
		string hash = Sha256Hex(_UID + XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,_UID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UDID)].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_Name)].sValue, _name);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostScoreT3_TScores)].sValue, TScore);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostScoreT3_DScores)].sValue, DScore);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostScoreT3_carID)].sValue, ncarID);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType)].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientVer)].sValue, g_str_PlatformVer);
		// The field named TransP_ClientType_int carries the current Money_Now amount.
		int nT = (int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType_int)].sValue, nT);

		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		
		HTTP.Request www = new HTTP.Request((string)g_PostScoreT3Url, form);
		yield return www.Send();
		print(www.response.Text);
		if(www.response.Text.Contains("done0")){
			image188.setEnabled(false);
			// Waits 1 s after hiding image188 before marking the score as saved (score3saved_mode
			// = 1) and saving.
			yield return new WaitForSeconds(1f);
			XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 1;
			XML_DB.GV_Save();
            cdo_adv_work.Act_Show_Banner();

			g_b_ShowScoreInputAfterGame = false;
		}else if(www.response.Text.Contains("done1")){
			// Splitting on '_' and newline turns "done1_1234\n" into {"done1","1234",""}, so
			// arr[1] is the new UID. If that token is not numeric, int.Parse throws and the
			// coroutine ends before anything is saved.
			string[] arr = www.response.Text.Split(new char[]{'_','\n'});
			XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue = int.Parse(arr[1]);
			print("New UID ___ " + XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue);
			image188.setEnabled(false);
			yield return new WaitForSeconds(1f);
			XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 1;
			XML_DB.GV_Save();
			// Region is posted only when the stored region string is at most one character long,
			// and only after the new UID is known, because postRegion receives it.
			if(XML_DB.g_str_Region.Length<=1){
				StartCoroutine(postRegion((int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
			}
            cdo_adv_work.Act_Show_Banner();
			g_b_ShowScoreInputAfterGame = false;
		}else{
			image203.setEnabled(true);
			button41.setEnabled(true);
		}
	}

	/// <summary>
	/// The hash covers the file and device strings plus the key, in that order; the app version is
	/// sent but not hashed.
	/// </summary>
	IEnumerator Post_DeviceFileUDID(string _file,string _device, string _appVersion){
		string hash = Sha256Hex(_file+_device+ XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,(int)(XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostDU_FileUDID)].sValue, _file);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostDU_DeviceModel)].sValue, _device);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostDU_AppVersion)].sValue, _appVersion);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		
		HTTP.Request www = new HTTP.Request((string)g_PostDeviceFileUDID_Url_T2, form);
		yield return www.Send();
		if(www.response.Text == "done"){
		}
	}
	/// <summary>
	/// Sets the passive flag on every container in g_lis_igui_Container. Callers use it to block or
	/// restore input across the whole screen.
	/// </summary>
	void Set_All_Container_Passive(bool _bPassive){
		for(int i=0; i < g_lis_igui_Container.Count;i++){
            g_lis_igui_Container[i].passive = _bPassive;
        }
    }


	
	/// <summary>
	/// Follows the same "done0"/"done1"/other pattern as PostScoreT3, but with no delay. Success
	/// re-enables all containers and closes container19; "done1" saves the new UID straight away.
	/// </summary>
	IEnumerator PostOtherT3(int _nUID, string _Name
	                        , int _nScenes ,int _nCars, int _nCoins, int _Adv, int _FB){
		image203.setEnabled(false);
		string hash = Sha256Hex(_nUID + XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,_nUID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UDID)].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_Name)].sValue, _Name);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPState_Scenes)].sValue, _nScenes);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPState_Cars)].sValue, _nCars);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_AddCoins)].sValue, _nCoins);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPState_AdvTimes)].sValue, _Adv);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostPState_FBTimes)].sValue, _FB);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType)].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientVer)].sValue, g_str_PlatformVer);
		int nT = (int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType_int)].sValue, nT);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		
		HTTP.Request www = new HTTP.Request((string)g_PostOtherT3Url, form);
		
		yield return www.Send();
		if(www.response.Text.Contains("done0")){
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
		}else if(www.response.Text.Contains("done1")){
			string[] arr = www.response.Text.Split(new char[]{'_','\n'});
			XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue = int.Parse(arr[1]);
			XML_DB.GV_Save();
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
			if(XML_DB.g_str_Region.Length<=1){
				StartCoroutine(postRegion((int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
			}
		}else{
			image203.setEnabled(true);
			button41.setEnabled(true);
		}
	}
	
	/// <summary>
	/// Here only "done0" counts as success, and it reads a new UID from the second token. A "done1"
	/// reply does not contain "done0", so it falls through to the failure branch.
	/// </summary>
	IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value)
	{
		image203.setEnabled(false);
		string hash = Sha256Hex(_nUID + XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.CheckKey)].sValue).ToLower();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UID)].sValue,_nUID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_UDID)].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostAddCoins_Name)].sValue, _Name);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostIndividual_Type)].sValue, _Type);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostIndividual_TotalValue)].sValue, _Total_Value);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostIndividual_DailyValue)].sValue, _Daily_Value);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientType)].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.TransP_ClientVer)].sValue, g_str_PlatformVer);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)(BaseValue_S.PostTHash_T)].sValue, hash);
		
		HTTP.Request www = new HTTP.Request((string)g_PostIndivUrl, form);
		yield return www.Send();
		if(www.response.Text.Contains("done0")){
			string[] arr = www.response.Text.Split(new char[]{'_','\n'});
			XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue = int.Parse(arr[1]);
			print("New UDID " + XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue);
			XML_DB.GV_Save();
			image188.setEnabled(false);
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
            cdo_adv_work.Act_Show_Banner();
			// This path also clears the g_b_Return2Main_HaveScore flag; containers were already
			// released a few lines above.
			if(g_b_Return2Main_HaveScore){
				g_b_Return2Main_HaveScore = false;
				Set_All_Container_Passive(false);
				print("return2main have score");
			}
			if(XML_DB.g_str_Region.Length<=1){
				StartCoroutine(postRegion((int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
			}
            cdo_adv_work.Act_Show_Banner();
		}else{
			image203.setEnabled(true);
			button41.setEnabled(true);
		}
	}

	/// <summary>
	/// Converts local ticks to seconds and adds ServerTimeGap to get the synced time. It then takes
	/// the seconds left until the next multiple of 86400. For example, a remainder of 3600 gives
	/// DaySeconds 82800, so 23 − 8 = 15 hours and 0 minutes. A remainder of 68400 gives 18000, so 5
	/// − 8 = −3, which wraps to 21.
	/// </summary>
	void Update_Daily_Remain_Hours(){
		if(label50.enabled || label51.enabled){
			long seconds = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			long tSeconds = seconds + (long)XML_DB.g_lis_GV_LG[(int)GV_LG.ServerTimeGap].lValue;
			long DaySeconds = 60 * 60 * 24 - tSeconds % (60*60*24);
			int nHour = (int)DaySeconds / 3600 - 8; //timezone
			if(nHour < 0){
				nHour += 24;
			}
			// Minutes and seconds come from DaySeconds alone, so the 8-hour shift changes only the
			// hour figure.
			int nLeftSeconds = (int)DaySeconds % 3600;
			int nMin = nLeftSeconds / 60;
			int nSec = nLeftSeconds % 60;
			g_str_Daily_Remain_Time = g_str_dailyTime_0 + nHour + " \" " + nMin + " ' " + nSec + g_str_dailyTime_1;
			label50.label.text = g_str_Daily_Remain_Time;
			label51.label.text = g_str_Daily_Remain_Time;
		}
	}

	/// <summary>
	/// Runs when the status is "upgrade" and the dialog is not yet open; the container24 check
	/// keeps it to one setup while the dialog stays up.
	/// </summary>
	void Update_version_status(){
		if(g_str_Version_Status == "upgrade"){
			if(!container24.enabled){
				label115.label.text = XML_Get_ITEM_Text("LB_T_115",1);
				label116.label.text = XML_Get_ITEM_Text("LB_T_116",1);
				button60.label.text = XML_Get_ITEM_Text("button60",1);
				Set_All_Container_Passive(true);
				// Cleared after the blanket passive call, so the upgrade dialog stays usable even
				// if it is in the container list.
				container24.passive = false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}
		}
	}
	
	IEnumerator Post_GameInit() {
		// LastUpdateP0 is stamped with server time before the request is sent, whatever the reply
		// turns out to be.
		XML_DB.g_lis_GV_I[(int)GV_I.LastUpdateP0].nValue = Get_Server_Time();
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostAddCoins_UDID].sValue, XML_DB.g_strUDID);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostAddCoins_UID].sValue,(int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.TransP_ClientType].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.TransP_ClientVer].sValue, g_str_PlatformVer);
		int nT = (int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_Money].sValue,nT);
		int nT2 = (int)XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_Adv].sValue,nT2);
		int nT3 = (int)XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_FB].sValue,nT3);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_Install_Ver].sValue, g_s_InstallVersion);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_MaxBounty].sValue, (int)XML_DB.g_lis_GV_I[(int)GV_I.Max_Bounty].nValue);
		// Purchased and Facebook coins are sent as one total; for example, 300 + 50 sends 350.
		int nSum = (int)XML_DB.g_lis_GV_I[(int)GV_I.ShopBuyAmount].nValue + (int)XML_DB.g_lis_GV_I[(int)GV_I.FBCoins].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_BuyCoins].sValue, nSum);
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostGI_AdvCoins].sValue, (int)XML_DB.g_lis_GV_I[(int)GV_I.AdvCoins].nValue);
		

		// The hash joins the sent values in this exact order, ending with CheckKey. UID,
		// Max_Bounty and AdvCoins go in as nValue's own string form, while the form fields use
		// their int casts.
		string hash = Sha256Hex(XML_DB.g_strUDID +
		                     XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue
		                     + g_str_PlatformType
		                     + g_str_PlatformVer
		                     + nT
		                     + nT2
		                     + nT3
		                     + g_s_InstallVersion
		                     + XML_DB.g_lis_GV_I[(int)GV_I.Max_Bounty].nValue
		                     + nSum
		                     + XML_DB.g_lis_GV_I[(int)GV_I.AdvCoins].nValue
		                     + XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.CheckKey].sValue).ToLower();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostTHash_T].sValue, hash);
		HTTP.Request www = new HTTP.Request((string)g_PostGameInitUrl, form);

		yield return www.Send();

		int nReduceCoins = 0;
		// Tokens are read by position: 1 is server seconds, 2 is the server version, 4–7 are the
		// Facebook strings, 8 is the coins to deduct and 10 is the version status. Tokens 3 and 9
		// are not read.
		if(www.response.Text.Contains("PassInit0_") || www.response.Text.Contains("PassInit1_")){
			string[] arr = www.response.Text.Split(new char[]{'_','\n'});
			
			long seconds = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			// Stores the server time minus local time, which Update_Daily_Remain_Hours adds back.
			// For example, 1000 server against 990 local stores 10.
			XML_DB.g_lis_GV_LG[(int)GV_LG.ServerTimeGap].lValue = long.Parse(arr[1]) - seconds;
			
			string strVerServer = arr[2];
			// The new-version label appears only when the server version ranks higher and ranking
			// is not hidden.
			if(NewVersionCome(g_str_PlatformVer, strVerServer) && !g_b_Hide_Ranking){
				label57.setEnabled(true);
				string sT0 = XML_Get_ITEM_Text("LB_T_57",0);
				string sT1 = XML_Get_ITEM_Text("LB_T_57",1);
				label57.label.text = sT0 + arr[2] + sT1;
			}


			g_str_facebook_0 = arr[4];
			g_str_facebook_1 = arr[5];
			g_str_facebook_2 = arr[6];
			g_str_facebook_3 = arr[7];

			nReduceCoins = int.Parse(arr[8]);
			XML_DB.clsBaseIntValue c = XML_DB.g_lis_GV_I[(int)GV_I.Money_Now];
			// Deducts the server amount from Money_Now: 500 − 20 leaves 480. The money label is
			// then refreshed after the save.
			c.nValue = (int)c.nValue - nReduceCoins;
			XML_DB.g_lis_GV_LG[(int)GV_LG.LastPostDataTime].lValue = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			g_str_Version_Status = arr[10];
			XML_DB.GV_Save();
			Update_Label_money_now();
			// Cleared only on this success path; any other reply leaves g_bReqGameInit unchanged.
			g_bReqGameInit = false;
		}
	}
	void Update_Device_Warn(){

	}


	/// <summary>
	/// Packs "a.b.c" into a*10000 + b*100 + c: "1.2.3" becomes 10203 and "1.10.0" becomes 11000, so
	/// the second is newer. Equal versions return false. The ranking holds only while each part is
	/// below 100, and fewer than three numeric parts makes the parse or index throw.
	/// </summary>
	bool NewVersionCome(string strVer_Prog,string strVer_Server){
		string[] arr2 = strVer_Prog.Split(new char[]{'.'});
		string[] arr3 = strVer_Server.Split(new char[]{'.'});
		int n0 = int.Parse(arr2[0]) * 10000 + int.Parse(arr2[1]) * 100 + int.Parse(arr2[2]);
		int n1 = int.Parse(arr3[0]) * 10000 + int.Parse(arr3[1]) * 100 + int.Parse(arr3[2]);
		print(n0 + " ============  " + n1);
		if(n1 > n0){
			return true;
		}
		return false;
	}

	
	/// <summary>
	/// Encodes the input as ASCII, hashes it with SHA-256, and writes each of the 32 bytes as two
	/// uppercase hex digits, giving 64 characters. Encoding.ASCII turns non-ASCII characters into
	/// '?' before hashing.
	/// </summary>
	public  string Sha256Hex(string input)  
	{  
		SHA256 sha256 = SHA256.Create();  
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);  
		byte[] hashBytes = sha256.ComputeHash(inputBytes);  
		
		// Convert the byte array to hexadecimal string  
		StringBuilder sb = new StringBuilder();  
		for (int i = 0; i < hashBytes.Length; i++)  
		{  
			sb.Append(hashBytes[i].ToString("X2"));  
		}  
		return sb.ToString();  
	}  
    
}
