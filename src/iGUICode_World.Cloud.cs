/*
 * Runs the world screen's server-backed and timed features: cloud backup and restore of the save
 * string, region lookup, an ad button gated by connectivity and a countdown, a 24-hour bonus timer
 * started by a share, and held-touch arrows for picking tracks and cars. Each server call builds a
 * WWWForm with a lowercased Sha256Hex digest of its fields plus the CheckKey string, sends it from
 * a coroutine, and judges the reply only by substrings. Status text goes to label217, and restore
 * re-enables button141 only in its outer failure branch. Persistent values live in XML_DB's lists
 * and are written with GV_Save.
 */
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;

public partial class iGUICode_World : MonoBehaviour {

    /// <summary>
    /// Restore entry point; button141 is disabled once the request starts so a second tap cannot
    /// start an overlapping restore.
    /// </summary>
    public void button141_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            //Internet_not_connect
            label217.label.text = XML_Get_ITEM_Text("label217", 7);
        }
        else {
            // The label is set before the ID check, so when the ID is invalid the method returns
            // silently and this text stays shown.
            label217.label.text = XML_Get_ITEM_Text("label217", 0);
            // User data must be loaded before Act_Check_Valid_ID, because the check and the later
            // Act_Get_ID in Cloud_Restore rely on it.
            cdo_fb_work.Act_LoadUserData();
            if (!cdo_fb_work.Act_Check_Valid_ID()) {
                return;
            }
            
            StartCoroutine(Cloud_Restore());
            button141.setEnabled(false);
            //Restoreing
            label217.label.text = XML_Get_ITEM_Text("label217", 3);
        }
    }

    /// <summary>
    /// Closes container37, makes container2 interactive again and brings the banner back.
    /// </summary>
    public void button142_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        container37.setEnabled(false);
        container2.passive = false;
        cdo_adv_work.Act_Show_Banner();
    }

    /// <summary>
    /// Uploads the serialized save string; the digest covers user ID, then data, then check key, in
    /// that order, so the same three fields and order must produce it again to match.
    /// </summary>
    private IEnumerator Cloud_Backup() {
        string strSave = string.Empty;
        strSave = XML_DB.Data_Int_set_Get();

        string strDataInfo = strSave;

        cdo_fb_work.g_str_User_ID = cdo_fb_work.Act_Get_ID();

        string hash = Sha256Hex(cdo_fb_work.g_str_User_ID + strDataInfo + (string)XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.CheckKey].sValue).ToLower(); //SHA-256 hash

        WWWForm form = new WWWForm();
        form.AddField("FBID", cdo_fb_work.g_str_User_ID);
        form.AddField("datainfo", strDataInfo);
        form.AddField("hash", hash);

        // The coroutine pauses at Send until the reply is in; the status label is updated only
        // after that.
        HTTP.Request www = new HTTP.Request("https://ss.wellador.example/app_db/wwt2/dataBackup.php", form);
        yield return www.Send();

        // Either marker counts as success; any other reply, including an empty body, is treated as
        // failure.
        if (www.response.Text.Contains("000P") || www.response.Text.Contains("001P")) {
            //Backup_OK
            label217.label.text = XML_Get_ITEM_Text("label217", 2);
        }
        else {
            //Backup_fail
            label217.label.text = XML_Get_ITEM_Text("label217", 5);
            // Only the failure path touches button140, so success leaves its state as it was.
            button140.setEnabled(true);
        }
    }

    /// <summary>
    /// Downloads the save; the digest here covers only the user ID and check key, since no data is
    /// sent.
    /// </summary>
    private IEnumerator Cloud_Restore() {
        cdo_fb_work.g_str_User_ID = cdo_fb_work.Act_Get_ID();
        
        string hash = Sha256Hex(cdo_fb_work.g_str_User_ID + (string)XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.CheckKey].sValue).ToLower(); //SHA-256 hash

        WWWForm form = new WWWForm();
        form.AddField("FBID", cdo_fb_work.g_str_User_ID);
        form.AddField("hash", hash);

        HTTP.Request www = new HTTP.Request("https://ss.wellador.example/app_db/wwt2/dataRestore.php", form);
        yield return www.Send();

        // "Done" without "Done0" shows the failure text but, unlike the outer branch, leaves
        // button141 disabled.
        if (www.response.Text.Contains("Done")) {
            if (www.response.Text.Contains("Done0")) {
                // The reply is split on '%' and the third piece (index 2) is taken as the save
                // string; every piece is printed first for logging.
                string[] strSplit3 = www.response.Text.Split(new Char[] { '%' });
                for (int i = 0; i < strSplit3.Length; i++) {
                    UnityEngine.MonoBehaviour.print(strSplit3[i]);
                }

                XML_DB.Data_Int_set_To(strSplit3[2]);
                UnityEngine.MonoBehaviour.print("load ");
                // The stored UDID is rebuilt from device model, GPU name and GPU vendor, so the
                // restored save is tied to the current device rather than the one that made the
                // backup.
                string strTmpUDID = SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
                XML_DB.g_strUDID = strTmpUDID;
                    
                //Load GFX
                string sT = string.Empty;
                // Each car's object name is the prefix string plus its index; every car is hidden
                // first so that only the selected one is shown afterwards.
                for (int i = 0; i < XML_DB.g_lis_Car.Count; i++) {
                    sT = (string)XML_DB.g_lis_BaseValue_S[78].sValue + i;
                    Show_Car(sT, false);
                }
                // Example: prefix "X" with Sel_Car 3 shows "X3". The selection must be in place
                // before sel_car and Car_Skin_Init, and GV_Save runs last so the saved state
                // includes the restore.
                sT = (string)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
                Show_Car(sT, true);
                sel_car();
                Car_Skin_Init();
                XML_DB.GV_Save();

                //Restore_OK
                label217.label.text = XML_Get_ITEM_Text("label217", 4);
            }
            else {
                 //Restore_fail
                label217.label.text = XML_Get_ITEM_Text("label217", 6);
            }        

        }
        else {
            //Restore_fail
            label217.label.text = XML_Get_ITEM_Text("label217", 6);
            button141.setEnabled(true);
        }
    }

    /// <summary>
    /// Runs only while container38 is shown; it keeps label218 and button143 in step with
    /// connectivity and the ad reload timer.
    /// </summary>
    private void Check_Connection_EnB() {
        if (!container38.enabled) {
            return;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable) {
            //Internet_not_connect
            label218.label.text = XML_Get_ITEM_Text("label218", 2);
            button143.setEnabled(false);
            g_b_Internet = false;
        }
        else {
            // On the change from offline to online the timer is set to 2.0, so the button stays
            // locked for about three more seconds.
            if (!g_b_Internet) {
                g_b_Internet = true;
                cdo_adv_work.g_f_Time2ReloadInterAdv = 2.0f;
            }
            if (!g_b_Adv_Click_Done) {
                // The countdown is 5 minus the timer, rounded by "F0": a timer of 2.3 gives 2.7,
                // shown as "(3)". The button unlocks at 5.0 or above, and stops updating once
                // g_b_Adv_Click_Done is set.
                if (cdo_adv_work.g_f_Time2ReloadInterAdv < 5.0f) {
                    float f_T = 5.0f - cdo_adv_work.g_f_Time2ReloadInterAdv;
                    label218.label.text = XML_Get_ITEM_Text("label218", 3) + " (" + f_T.ToString("F0") + ")";
                    button143.setEnabled(false);
                }
                else {
                    //click
                    label218.label.text = XML_Get_ITEM_Text("label218", 0);
                    button143.setEnabled(true);
                }
            }
        }
    }

    /// <summary>
    /// Repeats previous/next track while an arrow image is held, acting on every third frame of
    /// contact.
    /// </summary>
    private void Touch_Arrow_Detect_Track() {
        if (!container11.enabled) {
            return;
        }
        if (container11.passive) {
            return;
        }
        // With nMax 2 the counter must pass 2, so the first step fires on the third frame and the
        // counter then restarts at 0.
        int nMax = 2;

        foreach (Touch current in Input.touches) {
            Vector3 vector = current.position;
            // Touch positions start at the bottom of the screen while GUI rects start at the top,
            // so y is flipped before the hit test.
            vector.y = (float)Screen.height - vector.y;

            if ((image262.enabled && image262.rect.Contains(vector))) {
                //left
                g_nTouchHoldFrames++;
                if (g_nTouchHoldFrames > nMax) {
                    Sel_Track_Prev();
                    // After a track change the same scene action target gets two calls, with
                    // entries 80 and 81 as the second argument, in that order.
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
                    g_nTouchHoldFrames = 0;
                }
            }

            if ((image263.enabled && image263.rect.Contains(vector))) {
                //right
                g_nTouchHoldFrames++;
                if (g_nTouchHoldFrames > nMax) {
                    Sel_Track_Next();
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
                    g_nTouchHoldFrames = 0;
                }
            }
        }
    }

    /// <summary>
    /// Same held-arrow repeat for car selection, gated by both container15 and container31 and
    /// acting on every fourth frame (nMax 3).
    /// </summary>
    private void Touch_Arrow_Detect_Cars() {
        if (!container15.enabled) {
            return;
        }
        if (!container31.enabled) {
            return;
        }
        if (container15.passive) {
            return;
        }
        int nMax = 3;

        foreach (Touch current in Input.touches) {
            Vector3 vector = current.position;
            vector.y = (float)Screen.height - vector.y;

            if ((image264.enabled && image264.rect.Contains(vector))) {
                //left
                g_nTouchHoldFrames++;
                if (g_nTouchHoldFrames > nMax) {
                    Car_Sel_Prev();
                    g_nTouchHoldFrames = 0;
                }
            }

            if ((image265.enabled && image265.rect.Contains(vector))) {
                //right
                g_nTouchHoldFrames++;
                if (g_nTouchHoldFrames > nMax) {
                    Car_Sel_Next();
                    g_nTouchHoldFrames = 0;
                }
            }
        }
    }



    public class clsRankData {
        public bool bUse;
        public int nID;
        public int nCarPicID;
        public string strName;
        public int nScore;
        public int nScenes;
        public int nCars;
        public int nAddCoins;
    }

    /// <summary>
    /// For part types 1–5 it finds the detail rows whose type matches and whose level equals the
    /// selected car's current level for that part, then checks that row's price. If several rows
    /// match, the last one sets the buttons; if none match, they stay as they were.
    /// </summary>
    private void CarDetail_Check_enough_money(int _type) {
        switch (_type) {
        case 1: //Barrel
            for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
                if ((int)XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Barrel) {
                    CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                }
            }
            // The part's button is highlighted by giving its normal state the hover background.
            // For Barrel and Turret this happens after the price check, for the other parts before
            // it, which changes nothing about the result.
            button91.style.normal.background = button91.style.onHover.background;
            break;
        case 2: //Turret
            for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
                if ((int)XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Turret) {
                    CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                }
            }
            button92.style.normal.background = button92.style.onHover.background;
            break;
        case 3: //Armor
            button93.style.normal.background = button93.style.onHover.background;
            for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
                if ((int)XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Armor) {
                    CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                }
            }
            break;
        case 4: //ENgin
            button96.style.normal.background = button96.style.onHover.background;
            for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
                if ((int)XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Engine) {
                    CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                }
            }
            break;
        case 5: //Tracks
            button97.style.normal.background = button97.style.onHover.background;
            for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
                if ((int)XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nSel_Tracks) {
                    CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
                }
            }
            break;
        }
    }


    /// <summary>
    /// Sets which buy buttons are usable for a price. button103 needs the full amount; button104
    /// needs half the amount (integer division) and a Monster_Crush count of at least 5.
    /// </summary>
    private void CarDetail_check_money_amount(int _Amount) {
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= _Amount) {
            button103.passive = false;
        }
        else {
            button103.passive = true;
        }
        // Example: price 101 halves to 50, so 60 money with Monster_Crush 5 unlocks button104
        // while button103 stays passive.
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue >= _Amount / 2 && (int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue >= 5) {
            button104.passive = false;
        }
        else {
            button104.passive = true;
        }
    }
    /// <summary>
    /// Applies new promo textures only when gpic has raised its update flag; the flag is cleared
    /// first, so each request is handled once.
    /// </summary>
    private void GPIC_Update() {
        if (!gpic.g_b_req_UI_Update) {
            return;
        }
        gpic.g_b_req_UI_Update = false;

        // Slots 0–8 each map to a fixed image; a slot whose visibility is not 1 keeps its current
        // texture.
        if (gpic.Get_b_Visible_ADV(0) == 1)
            image38.image = gpic.Get_Tex2D_ADV(0);
        if (gpic.Get_b_Visible_ADV(1) == 1)
            image83.image = gpic.Get_Tex2D_ADV(1);
        if (gpic.Get_b_Visible_ADV(2) == 1)
            image266.image = gpic.Get_Tex2D_ADV(2);
        if (gpic.Get_b_Visible_ADV(3) == 1)
            image79.image = gpic.Get_Tex2D_ADV(3);
        if (gpic.Get_b_Visible_ADV(4) == 1)
            image80.image = gpic.Get_Tex2D_ADV(4);
        if (gpic.Get_b_Visible_ADV(5) == 1)
            image77.image = gpic.Get_Tex2D_ADV(5);
        if (gpic.Get_b_Visible_ADV(6) == 1)
            image267.image = gpic.Get_Tex2D_ADV(6);
        if (gpic.Get_b_Visible_ADV(7) == 1)
            image268.image = gpic.Get_Tex2D_ADV(7);
        if (gpic.Get_b_Visible_ADV(8) == 1)
            image269.image = gpic.Get_Tex2D_ADV(8);
    }
    /// <summary>
    /// Opens a store page chosen by g_n_PlatformID; IDs other than 0, 2 and 4 do nothing.
    /// </summary>
    public void button148_ClickUp(iGUIButton caller) {
        switch (g_n_PlatformID) {
        case 0: Application.OpenURL("https://play.google.com/store/apps/developer?id=WellaDor+Limited"); break;
        case 2: Application.OpenURL("https://itunes.apple.com/us/developer/wellador-limited/id463954668"); break;
        case 4: Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=WellaDor%20Limited&node=2350149011"); break;
        }
    }
    /// <summary>
    /// Sends the UID with a digest of UID plus check key; the form field names come from the
    /// BaseValue_S strings, not literals. The int is turned into decimal text by the string
    /// concatenation.
    /// </summary>
    private IEnumerator postRegion(int _UID) {
        string hash = Sha256Hex(_UID + (string)XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.CheckKey].sValue).ToLower(); //SHA-256 hash

        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostAddCoins_UID].sValue, _UID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)BaseValue_S.PostTHash_T].sValue, hash);

        HTTP.Request www = new HTTP.Request("https://ss.wellador.example/app_db/wwt2/postRegion.php", form);
        yield return www.Send();

        // After the "Finish" marker the body is read as XML; each GResult entry gives a status in
        // Pxy0 and a value in Pxy1, and the region is stored and saved only when the status is
        // "Done0" or "Done1".
        if (www.response.Text.Contains("Finish")) {
            var inStream = new XMLInStream(www.response.Text);
            inStream.List("GResult", entryStream => {
                string str, str1;
                entryStream.Content("Pxy0", out str).Content("Pxy1", out str1);
                if (str == "Done0" || str == "Done1") {
                    XML_DB.g_str_Region = str1;
                    XML_DB.GV_Save();
                }
            });
        }
    }


    /// <summary>
    /// Same platform switch as button148 but keyed on XML_DB.g_n_PlatformID; unlisted IDs open
    /// nothing.
    /// </summary>
    public void button149_ClickUp(iGUIButton caller) {
        switch (XML_DB.g_n_PlatformID) {
        case 0: Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.wwt2"); break;
        case 2: Application.OpenURL("https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8"); break;
        case 4: Application.OpenURL("https://www.amazon.com/gp/product/B00VOT1C7Q"); break;
        }
    }

    public void image16_Click(iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        // Acts only when entry 77 is 1; it is set to 2, the icon is hidden and the change is saved
        // before the link opens, so later taps do nothing.
        if ((int)XML_DB.g_lis_GV_I[77].nValue == 1) {
            XML_DB.g_lis_GV_I[77].nValue = (ObscuredInt)2;
            image16.setEnabled(false);
            XML_DB.GV_Save();
            switch (XML_DB.g_n_PlatformID) {
            case 0: Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2"); break;
            case 2: Application.OpenURL("https://itunes.apple.com/us/app/armored-car-2/id989685551?l=zh&ls=1&mt=8"); break;
            case 4: Application.OpenURL("https://www.amazon.com/gp/product/B00WPW0IF8"); break;
            }
        }
    }

    /// <summary>
    /// Opens the bonus panel (container17) and makes container2 passive so it stops taking input;
    /// VIP_Run fills the panel while it is open.
    /// </summary>
    public void image10_Click(iGUIImage caller) {
        XML_DB.SndEffect_Play(0);
        container17.setEnabled(true);
        container2.passive = true;
    }

    /// <summary>
    /// Bonus is active for 86400 seconds (24 hours) after the timestamp in GV_LG[4]; times are
    /// whole seconds from DateTime.Now ticks, so they follow the local clock.
    /// </summary>
    private void VIP_Run() {
        long lTicks = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        label223.label.text = "+" + XML_DB.g_lis_GV_I[78].nValue + "%";
        label224.label.text = "+" + XML_DB.g_lis_GV_I[78].nValue + "%";
        // When expired, the share button is offered again and the icon switches to its inactive
        // texture; the panel widgets change only while container17 is open.
        if (lTicks > XML_DB.g_lis_GV_LG[4].lValue + 86400L) {
            if (container17.enabled) {
                label225.setEnabled(false);
                button150.setEnabled(true);
            }
            label220.label.text = XML_Get_ITEM_Text("label220", 0);
            image10.image = Resources.Load("main/icon_vip_0") as Texture;
        }
        else {
            image10.image = Resources.Load("main/icon_vip_1") as Texture;
            if (container17.enabled) {
                label225.setEnabled(true);
                // Remaining seconds split into hours, minutes and seconds: 3725 gives 1 h, 125
                // left, then 2 min 5 s, shown as "1''2'5".
                int nTemp = (int)(XML_DB.g_lis_GV_LG[4].lValue + 86400L - lTicks);
                int nHour = (nTemp / 3600);
                int nT = nTemp % 3600;
                int nMin = (nT / 60);
                int nSec = nT % 60;
                label220.label.text = XML_Get_ITEM_Text("label220", 1);
                string strtt = nHour.ToString() + "''" + nMin.ToString() + "'" + nSec.ToString();
                label225.label.text = XML_Get_ITEM_Text("label225", 0) + " " + strtt;
                button150.setEnabled(false);
            }
        }

        // A finished share starts the bonus only when it came from button150 (share type 1).
        // storypost moves to 2 so the timestamp is written and saved once per share.
        if (cdo_fb_work.g_n_storypost == 1 && g_n_FBShareType == 1) {
            cdo_fb_work.g_n_storypost = 2;
            XML_DB.g_lis_GV_LG[4].lValue = lTicks;
            XML_DB.GV_Save();
        }
    }

    /// <summary>
    /// Marks the pending share as the bonus kind before sharing, so VIP_Run can tell it apart from
    /// other shares.
    /// </summary>
    public void button150_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        g_n_FBShareType = 1;
        cdo_fb_work.ShareMessage(XML_DB.g_n_PlatformID);
    }

    /// <summary>
    /// Closes the bonus panel and makes all containers interactive again; share type resets to 0 so
    /// a later share does not start the timer. VIP_Finish moves from 0 to -1 only, and other values
    /// are left alone.
    /// </summary>
    public void button151_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Set_All_Container_Passive(false);
        container17.setEnabled(false);
        g_n_FBShareType = 0;
        if (XML_DB.g_n_VIP_Finish == 0) {
            XML_DB.g_n_VIP_Finish = -1;
        }
    }

    public class clsLang {
        public string Name;
        public int SEQ;
        public string VAR;
        public float fDFS;
        public string sTEXT;
    }
}
