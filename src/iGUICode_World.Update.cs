/*
 * Drives the main-menu screen of a racing game from Unity's per-frame Update: button handlers for
 * car selection, links and the ranking-input panel, plus a series of checks run each frame. Update
 * passes through gates (loading done, a frame counter reaching 1000, dynamic UI finished, the
 * opening container closed) before running the menu logic. That logic watches shared state in
 * XML_DB lists and flags on cdo_adv_work and cdo_fb_work to detect returns from ads or social
 * posts, grant rewards, reset daily counters and show the ranking-input panel. Changes to the
 * saved value lists are followed by XML_DB.GV_Save.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Moves the car selection one step forward. The old car is hidden, the index is incremented
    /// and clamped, and the new car is shown. Example: with 5 entries in lis_CarData and Sel_Car at
    /// 3, the index becomes 4, which is not less than Count-1 (4). It stays 4, the forward arrows
    /// are hidden and the slider is set to 5.
    /// </summary>
    private void Car_Sel_Next()
    {
        
        XML_DB.SndEffect_Play(0);
        // The car identifier is a prefix string from the base-value table joined to the current
        // numeric index.
        string strCarID = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        Show_Car(strCarID, false);

        XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue++;
        // The test uses >= Count-1, so the forward arrows disappear as soon as the last car is
        // reached, not one press later.
        if ((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue >= XML_DB.lis_CarData.Count - 1)
        {
            XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue = XML_DB.lis_CarData.Count - 1;
#pragma warning disable 618
            image143.setEnabled(false);
            image265.setEnabled(false);
#pragma warning restore 618
        }
        // The slider is 1-based, so it gets the 0-based index plus one; setValueSilent is used so
        // the slider's own change handler is not triggered by this update.
        intHorizontalSlider2.setValueSilent((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue + 1);

        string strCarID1 = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        Show_Car(strCarID1, true);
#pragma warning disable 618
        // After any forward step there is a previous car, so the backward arrows are always
        // re-enabled here.
        image142.setEnabled(true);
        image264.setEnabled(true);
#pragma warning restore 618
        sel_car();

        // Car_Action is called with two different second arguments taken from the same table, in
        // this order; the same pair appears wherever car or scene state changes.
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);

        CarDetail_Display_FULL();

        Car_Skin_Init();
    }
    public void image143_Click(iGUI.iGUIImage caller)
    {
        Car_Sel_Next();
    }
    public void image177_Click(iGUI.iGUIImage caller)
    {
        // The target address comes from the base-value string table, not from code.
        Application.OpenURL(XML_DB.g_lis_BaseValue_S[82].sValue);
    }
    public void image178_Click(iGUI.iGUIImage caller)
    {
        // Clears the advertising click-down flag before the external page opens, so the app does
        // not resume with that flag still set.
        g_b_Adv_Click_Down = false;
        Application.OpenURL("https://www.facebook.com/ExampleGamePage");
    }
    /// <summary>
    /// Closes the ranking-input panel. What it restores depends on which caller opened it through
    /// RankInputShow, which stores the type in g_n_Rank_Input_Type.
    /// </summary>
    public void image188_Click(iGUI.iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
        if (g_n_Rank_Input_Type == 0)
        {
            // Type 0 is the after-game score input. Setting score3saved_mode back to 1 while
            // GV_I[49] is already zero makes the next Update frame enter the "Input Done" branch,
            // which then sets the mode to 11.
            g_b_ShowScoreInputAfterGame = false;
            XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 1;
            XML_DB.GV_Save();
        }
        else if (g_n_Rank_Input_Type == 1)
        {
#pragma warning disable 618
            container11.passive = false;
            container19.setEnabled(false);
#pragma warning restore 618
        }
        else if (g_n_Rank_Input_Type == 2)
        {
#pragma warning disable 618
            container15.passive = false;
            container19.setEnabled(false);
#pragma warning restore 618
        }
        else if (g_n_Rank_Input_Type == 3)
        {
#pragma warning disable 618
            container21.passive = false;
            container19.setEnabled(false);
#pragma warning restore 618
        }
        else
        {
            // Types not listed above (4, 5 and 6 come from banner, social-post and gift rewards)
            // restore every container at once.
            Set_All_Container_Passive(false);
#pragma warning disable 618
            container19.setEnabled(false);
#pragma warning restore 618
        }
        Update_Label_money_now();
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
        // Runs on every branch, so after this handler every container is interactive again,
        // whatever the type-specific lines above did.
        Set_All_Container_Passive(false);
        XML_DB.GV_Save();

        cdo_adv_work.Act_Show_Banner();
    }

    public void image195_Click(iGUI.iGUIImage caller)
    {
#pragma warning disable 618
        image201.setEnabled(false);
        image195.setEnabled(false);
#pragma warning restore 618
    }
    


    /// <summary>
    /// Slides an image in from the side to the screen centre. The first vPos assignments are
    /// overwritten; only the centred position is used. Example: screen width 800 and image width
    /// 200 give a centre x of 300. With fDir = 1 the image is placed at 1100 and moves back to 300;
    /// with fDir = -1 it comes from -500.
    /// </summary>
    void ImageMove(iGUI.iGUIImage ImgA, float fDir)
    {
        Rect rectImg = ImgA.getAbsoluteRect();
        Vector2 vScreen; vScreen.x = Screen.width / 2; vScreen.y = Screen.height / 2;
        Vector2 vPos; 
        vPos.x = rectImg.x - Screen.width;
        vPos.y = rectImg.y;
        vPos.x = (Screen.width - rectImg.width) / 2;
        vPos.y = (Screen.height - rectImg.height) / 2;

        Vector2 vDesPos;
        vDesPos.x = vPos.x + Screen.width * fDir;
        vDesPos.y = vPos.y;
        // The image is disabled around setPosition and then re-enabled, so it is not drawn at the
        // old spot after the jump.
        ImgA.setEnabled(false);
        ImgA.setPosition(vDesPos);
        ImgA.setEnabled(true);

        Rect rect1 = new Rect();
        rect1.x = vDesPos.x;
        rect1.y = vDesPos.y;
        rect1.width = rectImg.width;
        rect1.height = rectImg.height;
        Rect rect2 = new Rect();
        rect2.x = vPos.x;
        rect2.y = vPos.y;
        rect2.width = rectImg.width;
        rect2.height = rectImg.height;
        // rect1 is the off-screen start and rect2 the centred end, both keeping the image's
        // original size.
        ImgA.moveTo(rect1, rect2, 0.0f, 0.35f);
    }
    /// <summary>
    /// The result is used by check_Daily_Time_Start, which rounds it down to a whole day.
    /// </summary>
    private int Get_Server_Time()
    {
        // Local time in seconds, shifted by the offset stored in g_lis_GV_LG[(int)GV_LG.ServerTimeGap], plus a fixed
        // 28800 seconds (8 hours). The result is cast to int.
        long theSeconds = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        long theSeconds1 = theSeconds + XML_DB.g_lis_GV_LG[(int)GV_LG.ServerTimeGap].lValue;

        return (int)theSeconds1 + 28800;
    }
    /// <summary>
    /// Detects a new day and clears the daily counters. The day start is the time minus its
    /// remainder modulo 86400. Example: 100000 gives 100000 - 13600 = 86400. If that differs from
    /// the day stored at GV_I[32], the listed counters are zeroed, the new day is stored, the
    /// social session is logged out and the data is saved. Because GV_I[32] is updated, the reset
    /// happens once per day.
    /// </summary>
    private void check_Daily_Time_Start()
    {
        int nDTime = Get_Server_Time();
        int nDTime1 = (nDTime - nDTime % 86400);
        if ((int)XML_DB.g_lis_GV_I[32].nValue != nDTime1)
        {
            print("daily time reset");

            XML_DB.g_lis_GV_I[31].nValue = 0;
            XML_DB.g_lis_GV_I[26].nValue = 0;
            XML_DB.g_lis_GV_I[27].nValue = 0;
            XML_DB.g_lis_GV_I[28].nValue = 0;
            XML_DB.g_lis_GV_I[29].nValue = 0;
            XML_DB.g_lis_GV_I[30].nValue = 0;
            XML_DB.g_lis_GV_I[32].nValue = nDTime1;
            XML_DB.g_lis_GV_I[31].nValue = 0;
            XML_DB.g_lis_GV_I[41].nValue = 0;
            XML_DB.g_lis_GV_I[68].nValue = 0;
            XML_DB.g_lis_GV_I[46].nValue = 0;
            cdo_fb_work.Act_Logout();            
            XML_DB.GV_Save();
        }
    }

    /// <summary>
    /// Runs each frame from Update and handles the app coming back after an ad or a social post.
    /// Reward decisions compare cdo_adv_work's resume and pause timestamps and the "left app" and
    /// "present screen" flags that the ad code sets.
    /// </summary>
    void Check_Admob_Click()
    {
        // Nothing is done while the forced-close message is showing or while ranking is hidden.
        if (g_n_ForceClose == 2) { return; }
        if (g_b_Hide_Ranking) { return; }

        //Force Admob
        if (g_n_InterAdv_Stage == 2)
        {
            // Countdown of 30 seconds from the time stored in GV_LG[0], which the type-1 reward
            // below sets. Example: stored 1000 and now 1012 give 18, shown as 0'18. Once it goes
            // below zero, the stage moves to 3 and the button is released.
            long _time1 = 30 - ((System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond) - XML_DB.g_lis_GV_LG[0].lValue);
            string str_remain_time1 = (_time1 / 60).ToString() + "\'" + (_time1 % 60).ToString();

#pragma warning disable 618
            if (container29.enabled)
            {
                button83.label.text = str_remain_time1 + " " + XML_Get_ITEM_Text("button83", 1);
            }
            
#pragma warning restore 618
            if (_time1 < 0)
            {
                g_n_InterAdv_Stage = 3;
                if (g_b_Disable_Admob == false)
                {
                    g_n_InterAdv_Stage = 3;
#pragma warning disable 618
                    button83.passive = false;
                    button83.label.text = XML_Get_ITEM_Text("button83", 0);
#pragma warning restore 618
                }
            }
        }

        bool b1 = false;
        // On platform 2 a present-screen value of -1 also counts as having left the app; on other
        // platforms only InterLeaveApp == 1 does. In both cases the resume time must be later than
        // the pause time.
        if (XML_DB.g_n_PlatformID == 2)
        {
            if (cdo_adv_work.g_n_InterLeaveApp == 1 || cdo_adv_work.g_n_InterPresentScreen == -1)
            {
                if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
                {
                    b1 = true;
                }
            }
        }
        else
        {
            if (cdo_adv_work.g_n_InterLeaveApp == 1)
            {
                if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
                {
                    b1 = true;
                }
            }
        }
        
        if (b1)
        {
            g_b_ADV_Trigger = true;
            // The flags are cleared at once so the same return is not handled again on the next
            // frame.
            cdo_adv_work.g_n_InterLeaveApp = 0;
            cdo_adv_work.g_n_InterPresentScreen = 0;
            int n_chk_time = 15;
            // A reward is given only if the app was away for at least 15 time units, measured
            // between the pause and resume stamps.
            if (cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause >= n_chk_time)
            {
                g_b_Adv_Click_Done = true;
                // Type 1 pays the reward amounts from base values 10 and 11 into several counters
                // and into the money total. It also restarts the 30-second countdown. It sets
                // g_n_Gift_UploadReq to 1, which makes Update show the ranking-input panel of type
                // 6 two seconds later.
                if (g_n_InterAdType == 1)
                {
                    g_b_InterAdvDone = true;
#pragma warning disable 618
                    button83.passive = true;
#pragma warning restore 618
                    XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue += XML_DB.g_lis_BaseValue_I[10].nValue;
                    XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue += XML_DB.g_lis_BaseValue_I[10].nValue;
                    XML_DB.g_lis_GV_I[27].nValue += XML_DB.g_lis_BaseValue_I[10].nValue;

#pragma warning disable 618
                    label128.setEnabled(true);
                    label126.label.text = XML_Get_ITEM_Text("label126", 2);
                    label126.setEnabled(true);
                    button71.setEnabled(false);
#pragma warning restore 618
                    XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += XML_DB.g_lis_BaseValue_I[11].nValue;
                    XML_DB.g_lis_GV_I[(int)GV_I.AdvCoins].nValue += XML_DB.g_lis_BaseValue_I[11].nValue;
                    XML_DB.g_lis_GV_LG[0].lValue = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                    g_n_Gift_UploadReq = 1;

                    XML_DB.g_lis_GV_I[45].nValue += 1;

                    XML_DB.g_lis_GV_I[46].nValue += 1;

                    XML_DB.check_allow_banner_show();
#pragma warning disable 618
                    if (container33.enabled) { Car_Color_Action(0); }
#pragma warning restore 618
                    XML_DB.GV_Save();
                    Update_Label_money_now();
                }

                if (g_n_InterAdType == 2)
                {
#pragma warning disable 618
                    label218.label.text = XML_Get_ITEM_Text("label218", 1);
                    button143.setEnabled(false);
#pragma warning restore 618
                    // Types 2, 3 and 5 unlock an item instead of paying coins: the selected car,
                    // the selected scene (track index GV_I[51]) or the selected car detail.
                    // Setting EnB to 0 is how the car and scene entries are marked.
                    XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].EnB = 0;
                    Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
                    Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
                    g_b_Adv_Click_Done = true;
                }

                if (g_n_InterAdType == 3)
                {
#pragma warning disable 618
                    label218.label.text = XML_Get_ITEM_Text("label218", 1);
                    button143.setEnabled(false);
#pragma warning restore 618
                    XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].EnB = 0;
                    Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
                    Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
                    g_b_Adv_Click_Done = true;
                }

                if (g_n_InterAdType == 5)
                {
#pragma warning disable 618
                    label218.label.text = XML_Get_ITEM_Text("label218", 1);
                    button143.setEnabled(false);
#pragma warning restore 618
                    CarDetail_Enable(g_n_Car_Detail_Sel);
                    CarDetail_Display_Update(g_n_Car_Detail_Sel);
                    g_b_Adv_Click_Done = true;
                }


            }
            else
            {
                // When the stay away was too short, type 1 shows message 4 and makes the ad
                // buttons usable again. No reward is given.
                if (g_n_InterAdType == 1)
                {
#pragma warning disable 618
                    label126.setEnabled(true);
                    label126.label.text = XML_Get_ITEM_Text("label126", 4);
#pragma warning restore 618
#pragma warning disable 618
                    button71.setEnabled(false);
                    button71.setEnabled(true);
                    button83.passive = false;
#pragma warning restore 618
                }
                cdo_adv_work.Act_Show_Banner();
            }
            cdo_adv_work.g_f_Time2ReloadInterAdv = 0.0f;
            cdo_adv_work.g_n_InterLeaveApp = 0;
            cdo_adv_work.g_n_InterPresentScreen = 0;
        }

        // Handles an interstitial that closed without the user leaving the app. The reload timer
        // must have reached 3 seconds. On platform 2 the resume time must also not be later than
        // the pause time.
        bool b2 = false;
        if (XML_DB.g_n_PlatformID == 2)
        {
            if ((cdo_adv_work.g_n_InterPresentScreen <= -1 &&
            cdo_adv_work.g_n_InterLeaveApp < 1 &&
            cdo_adv_work.g_f_Time2ReloadInterAdv >= 3.0f) &&
            cdo_adv_work.g_l_time_app_resume <= cdo_adv_work.g_l_time_app_pause)
            {
                b2 = true;
            }
        }
        else
        {
            if (cdo_adv_work.g_n_InterPresentScreen <= -1 &&
            cdo_adv_work.g_n_InterLeaveApp < 1 &&
            cdo_adv_work.g_f_Time2ReloadInterAdv >= 3.0f)
            {
                b2 = true;
            }
        }

        if (b2)
        {
            g_b_ADV_Trigger = true;
            // The watch button is offered again only while the type-1 reward has not been earned
            // in this session.
            if (g_n_InterAdType == 1 && g_b_InterAdvDone == false)
            {
#pragma warning disable 618
                label126.label.text = XML_Get_ITEM_Text("label126", 7);
                button71.passive = false;
                button71.setEnabled(true);
                button83.passive = false;
#pragma warning restore 618
            }
            cdo_adv_work.g_n_InterPresentScreen = 0;
            cdo_adv_work.g_f_Time2ReloadInterAdv = 0.0f;
            cdo_adv_work.Act_Show_Banner();
        }

        // Banner returns are handled only when no upgrade is pending and the ranking panel is
        // closed. Setting BannerLeaveApp to 2 marks the return as handled.
        if (cdo_adv_work.g_n_BannerLeaveApp == 1 && g_str_Version_Status != "upgrade" && 
#pragma warning disable 618
            container19.enabled == false
#pragma warning restore 618
            )
        {
            if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
            {
                cdo_adv_work.g_n_BannerLeaveApp = 2;
                int n_chk_time = 10;
                // With at least 10 time units away, each counter goes up by one and the ranking
                // panel opens as type 4. A shorter stay shows the message container 24 instead and
                // blocks the other containers.
                if (cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause >= n_chk_time)
                {
                    XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue += 1;
                    XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue += 1;
                    XML_DB.g_lis_GV_I[27].nValue += 1;

                    XML_DB.check_allow_banner_show();
#pragma warning disable 618
                    if (container33.enabled) { Car_Color_Action(0); }
#pragma warning restore 618
                    XML_DB.GV_Save();

                    RankInputShow(4);
                }
                else
                {
#pragma warning disable 618
                    label115.label.text = XML_Get_ITEM_Text("LB_T_115", 0);
                    label116.label.text = XML_Get_ITEM_Text("LB_T_116", 0);
                    button60.label.text = XML_Get_ITEM_Text("button60", 0);

                    Set_All_Container_Passive(true);
                    container24.passive = false;
                    container24.setEnabled(true);
                    container26.setEnabled(false);
#pragma warning restore 618
                    cdo_adv_work.Act_Show_Banner();
                }
            }
        }
        // A finished story post (storypost 1) is counted once: moving it to 2 stops this branch
        // from running again. Index 47 is later read by Check_FB_Input_After_Battle.
        if (cdo_fb_work.g_n_storypost == 1 && g_n_FBShareType == 0)
        {
            cdo_fb_work.g_n_storypost = 2;
            XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue += 1;
            XML_DB.g_lis_GV_I[28].nValue += 1;
            XML_DB.g_lis_GV_I[23].nValue += 1;
            XML_DB.g_lis_GV_I[47].nValue += 1;

            XML_DB.GV_Save();

            RankInputShow(5);
        }
    }

    /// <summary>
    /// Compares the device identifier stored in the save file with the current one. A mismatch
    /// resets the data only if the stored value contains at least one of the six listed characters.
    /// A stored value such as 7777, which has none of them, is never reset. After the reset the
    /// data is saved and both identifiers and the app version are posted.
    /// </summary>
    void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID, string _strDeviceUDID, string _appVersion)
    {
        bool b1 = false;
        if (_strFileUDID.Contains("a") || _strFileUDID.Contains("1") || _strFileUDID.Contains("f") || _strFileUDID.Contains("5") || _strFileUDID.Contains("8") || _strFileUDID.Contains("c"))
        {
            b1 = true;
        }
        if ((_strFileUDID != _strDeviceUDID) && b1)
        {
            DataReset();
            XML_DB.GV_Save();
            StartCoroutine(Post_DeviceFileUDID(_strFileUDID, _strDeviceUDID, _appVersion));
        }
    }
    
    /// <summary>
    /// Opens the ranking-input panel (container19) as the given type and blocks every other
    /// container. The type is read back by Update_Rank_Input_UI and by image188_Click when the
    /// panel is closed. The banner is hidden while the panel is open.
    /// </summary>
    void RankInputShow(int _type)
    {
        if (g_b_Hide_Ranking) { return; }
        g_n_Rank_Input_Type = _type;
        Update_Rank_Input_UI();
        Set_All_Container_Passive(true);

#pragma warning disable 618
        container19.passive = false; 
        container19.setEnabled(true);
        button41.setEnabled(true);
        container26.setEnabled(false);
        image203.setEnabled(false);
#pragma warning restore 618
        cdo_adv_work.Act_Hide_Banner();
    }

    /// <summary>
    /// When the panel is closed and g_bCheck_FBNew is set, the flag is used up. Any pending post
    /// count at GV_I[47] then opens the panel as type 5 and is cleared and saved, so it is shown
    /// only once.
    /// </summary>
    void Check_FB_Input_After_Battle()
    {
        if (g_b_Hide_Ranking) { return; }
#pragma warning disable 618
        if (!container19.enabled)
#pragma warning restore 618
        {
            if (g_bCheck_FBNew)
            {
                g_bCheck_FBNew = false;
                if ((int)XML_DB.g_lis_GV_I[47].nValue > 0)
                {
                    RankInputShow(5);
                    XML_DB.g_lis_GV_I[47].nValue = 0;
                    XML_DB.GV_Save();
                }
            }
        }

        // Any zero value of g_nCheck_Run is replaced by 10 here; values other than zero are left
        // as they are.
        if (g_nCheck_Run == 0)
        {
            g_nCheck_Run = 10;
        }
    }

    /// <summary>
    /// Runs once per g_bReqGameInit request. If more than 86400 seconds have passed since the last
    /// recorded post, the daily-reward first-time flag is cleared. The game-init post starts only
    /// once, guarded by XML_DB.g_bPost_GameInit.
    /// </summary>
    void Check_GameInit()
    {
        if (g_bReqGameInit)
        {
            g_bReqGameInit = false;
            long _theTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            if (_theTime > (XML_DB.g_lis_GV_LG[(int)GV_LG.LastPostDataTime].lValue + 86400))
            {
                g_b_DailyRewardFirstTime = false;
            }

            if (!XML_DB.g_bPost_GameInit)
            {
                XML_DB.g_bPost_GameInit = true;
                StartCoroutine(Post_GameInit());
            }
        }
    }

    void Check_FB_AppRequest()
    {
    }
	// Update is called once per frame
	void Update ()
	{
        // Each early return below stops the whole frame. Loading, picture setup and the frame
        // counter (until it reaches 1000) must finish before any menu logic runs.
        if (!root1.enabled) { return; }
        if (!XML_DB.g_bLoad_Done) { return; }
        if (!gpic.g_b_InitDone) { return; }
        GPIC_Update();

        Test_Function();
        OneByFrame_Start();
        if (g_n_OneByFrame_Start < 1000) { return; }
        if (g_n_ForceClose == 2) { return; }

        // Force-close state 1 shows the close message once and moves to state 2; from the next
        // frame the check above stops all further updates.
        if (g_n_ForceClose == 1)
        {
            Set_All_Container_Passive(true);
            container24.passive = false;
            container24.setEnabled(true);
            label115.label.text =XML_Get_ITEM_Text("LB_T_115", 2); ;
            label116.label.text = XML_Get_ITEM_Text("LB_T_116", 2); ;
   
            g_n_ForceClose = 2;
        }
        Create_Dynam_UI_One_Per_Frame();
        // The rest waits until the dynamic UI, created one piece per frame, is finished.
        if (g_b_DynamCreate == false) { return; }

        Opening_Show();


        // All remaining logic runs only while container1 is disabled.
        if (!container1.enabled)
        {
            // One-time setup after the opening container closes: lights are turned on, and the
            // region is posted when no region string longer than one character is stored and the
            // UID is at least 10.
            if (g_b_InitReq)
            {
                g_b_InitReq = false;
                GameObject[] lights = GameObject.FindGameObjectsWithTag("Light");
                foreach (GameObject _light in lights)
                {
                    _light.light.enabled = true;
                }
                if (XML_DB.g_str_Region.Length <= 1 && (int)XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue >= 10)
                {
                    StartCoroutine(postRegion(XML_DB.g_lis_GV_I[(int)GV_I.UID].nValue));
                }
#pragma warning disable 618
                image16.setEnabled(false);
#pragma warning restore 618
                // image16 is shown only when GV_I[77] is 0 or 1.
                if ((int)XML_DB.g_lis_GV_I[77].nValue == 0 || (int)XML_DB.g_lis_GV_I[77].nValue == 1)
                {
#pragma warning disable 618
                    image16.setEnabled(true);
#pragma warning restore 618
                }
            }

            Update_version_status();

            check_Daily_Time_Start();

            Update_Daily_Remain_Hours();

            // Language selection waits until neither the message container 24 nor the ranking
            // panel is open.
            if (XML_DB.g_b_req_lang_sel &&
#pragma warning disable 618
            !container24.enabled && !container19.enabled)
#pragma warning restore 618
            {
                XML_DB.g_b_req_lang_sel = false;
                Set_All_Container_Passive(true);
#pragma warning disable 618
                container25.setEnabled(true);
                container25.passive = false;
#pragma warning restore 618
            }
            Check_GameInit();

            if (g_b_Hide_Ranking)
            {
                XML_DB.g_lis_GV_I[49].nValue = 0;
            }
            Check_FB_Input_After_Battle();

            ///Score Input
            if ((int)XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue == 1 &&
                (int)XML_DB.g_lis_GV_I[49].nValue > 0 &&
                (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue < 5 &&
#pragma warning disable 618
                !container19.enabled)
#pragma warning restore 618
            {
                g_b_ShowScoreInputAfterGame = true;
                XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 101;
#pragma warning disable 618
                label2.label.text = XML_DB.g_lis_GV_I[49].nValue.ToString();
                XML_DB.g_lis_GV_I[18].nValue += XML_DB.g_lis_GV_I[49].nValue;
#pragma warning restore 618
                XML_DB.g_lis_GV_I[31].nValue += XML_DB.g_lis_GV_I[49].nValue;
#pragma warning disable 618
                label3.label.text = XML_DB.g_lis_GV_I[18].nValue.ToString();
#pragma warning restore 618

                // The day check runs again before label52 shows index 31, so the label shows the
                // value after any day reset.
                check_Daily_Time_Start();
#pragma warning disable 618
                label52.label.text = XML_DB.g_lis_GV_I[31].nValue.ToString();
#pragma warning restore 618
                XML_DB.g_lis_GV_I[49].nValue = 0;

                XML_DB.GV_Save();


#pragma warning disable 618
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
                container13.setEnabled(false);
                container14.setEnabled(false);
                container15.setEnabled(false);
                container16.setEnabled(false);
                container17.setEnabled(false);
                container18.setEnabled(false);
                
#pragma warning restore 618
                g_b_Return2Main_HaveScore = true;
                RankInputShow(0);
#pragma warning disable 618
                textfield1.focus();
                textfield1.value = XML_DB.g_Rec_Name;
#pragma warning restore 618
            }

            /////Input Done
            if ((int)XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue == 1 &&
                (int)XML_DB.g_lis_GV_I[49].nValue == 0 &&
                (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue < 5)
            {
#pragma warning disable 618
                // Track slider is 1-based. Example: with 6 scenes and index 5, 5 + 1 >= 6 hides
                // the forward arrows; index 0 hides the backward arrows.
                intHorizontalSlider1.setValueSilent((int)XML_DB.g_lis_GV_I[51].nValue + 1);
                
                container11.setEnabled(true);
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
                container13.setEnabled(false);
                container14.setEnabled(false);
                container15.setEnabled(false);
                container16.setEnabled(false);
                container17.setEnabled(false);
                container18.setEnabled(false);
                container19.setEnabled(false);
                container6.setEnabled(false);
                container11.setEnabled(true);
                
                // GO2_mode values 1, 2 and 3 each enable one extra container (12, 13 or 14); any
                // other value enables none of them.
                if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 1)
                {
                    container12.setEnabled(true);
                }
                if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 2)
                {
                    container13.setEnabled(true);
                }
                if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 3)
                {
                    container14.setEnabled(true);
                }

                sel_track_show_map();
#pragma warning restore 618
#pragma warning disable 618
                image108.setEnabled(true);
                image109.setEnabled(true);
                image262.setEnabled(true);
                image263.setEnabled(true);
#pragma warning restore 618

                if ((int)XML_DB.g_lis_GV_I[51].nValue + 1 >= XML_DB.lis_SceneData.Count)
                {
#pragma warning disable 618
                    image109.setEnabled(false);
                    image263.setEnabled(false);
#pragma warning restore 618
                }

                if ((int)XML_DB.g_lis_GV_I[51].nValue - 1 < 0)
                {
#pragma warning disable 618
                    image108.setEnabled(false);
                    image262.setEnabled(false);
#pragma warning restore 618
                }
                XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 11;
                setup_message_sound_update(false);
                Set_All_Container_Passive(false);
                XML_DB.GV_Save();
            }
            
            Check_Admob_Click();
            Check_Connection_EnB();
            Check_IAB_Done();
            Check_IAP_IOS_Done();
            Check_IAP_AMZ_Done();
            Daily_Reward();
            Multi_Update();
            Check_FB_AppRequest();

            if (XML_DB.g_b_Req_Money_Label_Update)
            {
                XML_DB.g_b_Req_Money_Label_Update = false;
                Update_Label_money_now();
            }

            Net_Update();

            VIP_Run();

            if (g_b_Req_InterAdv_Load)
            {
                g_b_Req_InterAdv_Load = false;
                cdo_adv_work.Act_LoadShow_InterAd();
            }
#pragma warning disable 618
            if (!container27.enabled)
#pragma warning restore 618
            {
                // The timer runs only while container27 is closed. Gift state 1 opens the type 6
                // panel after 2 seconds and moves to 10; state 10 ends at -1 after another 2
                // seconds. The banner is shown again only if the panel has been closed.
                g_f_Time2RankIn += UnityEngine.Time.deltaTime;
                if (g_n_Gift_UploadReq == 1 && g_f_Time2RankIn > 2.0f)
                {
                    cdo_adv_work.Act_Hide_Banner();
                    g_n_Gift_UploadReq = 10;
                    
                    RankInputShow(6);
                    g_f_Time2RankIn = 0.0f;
                }
                if (g_n_Gift_UploadReq == 10 && g_f_Time2RankIn > 2.0f)
                {
                    g_n_Gift_UploadReq = -1;
#pragma warning disable 618
                    if (!container19.enabled) { cdo_adv_work.Act_Show_Banner(); }
#pragma warning restore 618
                    g_f_Time2RankIn = 0.0f;
                }
                // State 0 also ends at -1, but the timer is not reset here.
                if (g_n_Gift_UploadReq == 0 && g_f_Time2RankIn > 2.0f)
                {
                    g_n_Gift_UploadReq = -1;
#pragma warning disable 618
                    if (!container19.enabled) { cdo_adv_work.Act_Show_Banner(); }
#pragma warning restore 618
                }
            }
            Go2MultiMode();
            Touch_Arrow_Detect_Track();
            Touch_Arrow_Detect_Cars();

#pragma warning disable 618
            // Swings container39 by 0.25 per frame between about -60 and -30. Example: counting
            // down, -60.25 is the first value below -60 and turns the direction to up; counting
            // up, -29.75 turns it back down.
            if (container39.enabled)
            {
                if (g_n_Container39_Dir == 0)
                {
                    g_f_Container39_Rotation -= 0.25f;
                }
                else
                {
                    g_f_Container39_Rotation += 0.25f;
                }
                if (g_f_Container39_Rotation < -60) { g_n_Container39_Dir = 1; }
                if (g_f_Container39_Rotation > -30) { g_n_Container39_Dir = 0; }

                container39.setRotation(g_f_Container39_Rotation);
            }

#pragma warning restore 618
        }
        
	}
}
