using UnityEngine;
using System;
using System.Collections.Generic;
using iGUI;
using AntiCheat_RespawnInstanceKeeper;
using AntiCheat_Shift;
using AntiCheat_Additions;
using common_mobile;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
    //one by frame
    private void OneByFrame_Start()
    {
        if (g_n_OneByFrame_Start > 800)
        {
            return;
        }
        progressBar2.value = g_n_OneByFrame_Start * 2;
        switch (g_n_OneByFrame_Start)
        {
            case 0:
                {
                    cdo_adv_work.Act_Load_Banner();
                }
                break;
            case 1:
                {
                    g_PostScoreT3Url = XML_DB.g_lis_BaseValue_S[184].sValue;
                    g_PostOtherT3Url = XML_DB.g_lis_BaseValue_S[185].sValue;
                    g_PostAddCoinsUrl = XML_DB.g_lis_BaseValue_S[186].sValue;
                    g_PostPurchased = XML_DB.g_lis_BaseValue_S[187].sValue;
                    g_PostIndivUrl = XML_DB.g_lis_BaseValue_S[188].sValue;
                    g_PostGameInitUrl = XML_DB.g_lis_BaseValue_S[189].sValue;
                    g_PostText = XML_DB.g_lis_BaseValue_S[190].sValue;
                    g_GetIndvDailyTotalUrl = XML_DB.g_lis_BaseValue_S[191].sValue;
                    g_PostDeviceFileUDID_Url_T2 = XML_DB.g_lis_BaseValue_S[192].sValue;
                    cdo_adv_work.Act_Show_Banner();
                    g_bank_igui_label = new iGUILabel[140];
                    g_bank_igui_btn = new iGUIButton[95];
                    lis_RankData = new List<clsRankData>();
                    g_rank_iGUImage = new iGUIImage[g_n_RankLimit];
                    g_rank_iGUI_Num = new iGUILabel[g_n_RankLimit];
                    g_rank_iGUI_Name = new iGUILabel[g_n_RankLimit];
                    g_rank_iGUI_Value = new iGUILabel[g_n_RankLimit];
                     IGUI_ITEM_Binding();              
                    for (int i = 0; i < g_n_RankLimit; i++)
                    {
                        clsRankData tmpData_2 = new clsRankData();
                        tmpData_2.bUse = false;
                        lis_RankData.Add(tmpData_2);
                    }
                }
                break;
            case 2:
                {
                    NetCoreWork.g_n_GameVersion = g_n_NetVersion;
                    string tmpCarSel = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
                    Show_Car(tmpCarSel, true);//setup 

                    sel_car();
                }
                break;
            case 3:
                {
                    Car_Skin_Init();
                }
                break;
            case 4:
                {
                    Add_Label_To_Bank();
                    cdo_adv_work.Act_Show_Banner();
                }
                break;
            case 5:
                {
                    Language_Update();
                    Change_Drop_Down_List_Text();
                    AddCoins_Label_Update();
                }
                break;
            case 6:
                {
                }
                break;
            case 7:
                {

                }
                break;
            case 8:
                {
                    button83.passive = true;
                    long tmpLTick = DateTime.Now.Ticks / TimeSpan.TicksPerSecond - XML_DB.g_lis_GV_LG[0].lValue;
                    if (tmpLTick > 30)
                    {
                        g_n_InterAdv_Stage = 1;
                        button83.passive = false;
                    }
                    else
                    {
                        g_n_InterAdv_Stage = 2;
                        button83.passive = true;
                    }
                }
                break;
            case 9:
                {
                    if ((g_n_InterAdv_Stage == 1)&&(!g_b_Disable_Admob))
                    {
                    }
                }
                break;
            case 10:
                {
                    XML_DB.g_lis_Owner[0].nRec_Item_Gun_G = (int)XML_DB.g_lis_GV_I[1].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Speed = (int)XML_DB.g_lis_GV_I[2].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_G = (int)XML_DB.g_lis_GV_I[3].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Mine = (int)XML_DB.g_lis_GV_I[4].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Gun_S = (int)XML_DB.g_lis_GV_I[10].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_S = (int)XML_DB.g_lis_GV_I[5].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_G = (int)XML_DB.g_lis_GV_I[6].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_S = (int)XML_DB.g_lis_GV_I[7].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_G = (int)XML_DB.g_lis_GV_I[8].nValue;
                    XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_S = (int)XML_DB.g_lis_GV_I[9].nValue;
                    
                }
                break;
            case 11:
                {
                    intHorizontalSlider1.max = XML_DB.lis_SceneData.Count;
                    intHorizontalSlider1.allowedMax = XML_DB.lis_SceneData.Count;

                    intHorizontalSlider2.max = XML_DB.lis_CarData.Count;
                    intHorizontalSlider2.allowedMax = XML_DB.lis_CarData.Count;
                    intHorizontalSlider2.setValueSilent((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue + 1);
                }
                break;
            case 12:
                {
                }
                break;
            case 13:
                {
                    if (g_b_Hide_Add_Button)
                    {
                        button18.setEnabled(false);
                        button32.setEnabled(false);
                        button43.setEnabled(false);
                    }
                    XML_DB.g_b_Hide_Game_IAP = g_b_Hide_Add_Button;
                    
                }break;
            case 14:
                {
                }
                break;
            case 15:
                {
                        setup_message_sound_update(false);
                }
                break;
            case 16:
                {
                }
                break;
            case 17:
                {
                }
                break; 
            case 18:
                {
                }
                break;
            case 19:
                {

                }break;
            case 20:
                {
                    Update_Device_Warn();
                }break;
            default:
                {
                    g_n_OneByFrame_Start = 1000;
                }
                break;
        }
          
        g_n_OneByFrame_Start++;      
    }

    void Start()
    {
        Time.timeScale = 1;
        if (g_b_Hide_Ranking)
        {
            button6.setEnabled(false);
            button70.setEnabled(false);
            button73.setEnabled(false);
        }
        XML_DB.g_b_Hide_FB_Button = g_b_Hide_FB_Button;
        XML_DB.g_b_Hide_Ranking = g_b_Hide_Ranking;
        XML_DB.g_b_Hide_Game_FB = g_b_Hide_Game_FB;
        XML_DB.g_n_PlatformID = g_n_PlatformID;
        print("platform id " + XML_DB.g_n_PlatformID + "  " + g_n_PlatformID);
        if (g_b_Hide_FB_Button)
        {
            button57.enabled = false;
            
        }
        g_lis_Lang = new List<clsLang>();
        root1.setEnabled(true);

        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();
        g_lis_igui_Container = new List<iGUIContainer>();
        container2.passive = true;
        container1.setEnabled(true);
        container2.setEnabled(true);
        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container11.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container15.setEnabled(false);
        container16.setEnabled(false);
        container17.setEnabled(false);
        container18.setEnabled(false);

        container19.setEnabled(false);
        container20.setEnabled(false);
        container21.setEnabled(false);
        container22.setEnabled(false);
        container23.setEnabled(false);
        container24.setEnabled(false);
        container25.setEnabled(false);
        container26.setEnabled(false);
        container27.setEnabled(false);
        container28.setEnabled(false);
        container29.setEnabled(false);
        container30.setEnabled(false);
        container31.setEnabled(true);
        container32.setEnabled(false);
        container33.setEnabled(false);
        container35.setEnabled(false);
        container36.setEnabled(false);
        container37.setEnabled(false);

        

        root1.dynamicFontResizing = true;

#if UNITY_WP8
         
#else
        switch (XML_DB.g_n_PlatformID)
        {
            case 0:
                g_str_PlatformType = "google";
                g_str_PlatformVer = g_str_0_ver_platform_google;
                break;
            case 1:
                g_str_PlatformType = "china";
                break;
            case 2:
                g_str_PlatformType = "ios";
                g_str_PlatformVer = g_str_2_ver_platform_ios;
                break;
            case 3:
                g_str_PlatformType = "wp";
                break;
            case 4:
                g_str_PlatformType = "amazon";
                g_str_PlatformVer = g_str_4_ver_platform_amazon;
                break;
            case 5:
                g_str_PlatformType = "samsung";
                break;
        }
#endif
        label99.label.text = g_str_PlatformVer;
        float tmpScale = (((float)UnityEngine.Screen.width) / 984);
            intHorizontalSlider1.setScale(tmpScale); 
            intHorizontalSlider2.setScale(tmpScale); 
        if (XML_DB.g_n_PlatformID == 2)
        {
            button10.setEnabled(false);
            button112.setEnabled(false);
        }
#if UNITY_WP8
        iGUICode_world_Net.g_str_OnlineRoom_Header = g_str_OnlineRoom_Header;
#else
        iGUICode_ggs.g_str_OnlineRoom_Header = g_str_OnlineRoom_Header;
#endif

        if (gpic.g_b_InitDone)
        {
            gpic.g_b_req_UI_Update = true;
        }
    }

    private void Update_RankShow_Total_Daily_Remain_Text()
    {
        int tmp_Man;
        int tmpNum = 0;
        for (tmp_Man = 0; tmp_Man < XML_DB.lis_SceneData.Count; tmp_Man++)
        {
            if (XML_DB.lis_SceneData[tmp_Man].nLock == 0)
            {
                tmpNum++;
            }
        }
        int tmpCarNum = 0;
        for (tmp_Man = 0; tmp_Man < XML_DB.lis_CarData.Count; tmp_Man++)
        {
            if (XML_DB.lis_CarData[tmp_Man].nLock == 0)
            {
                tmpCarNum++;
            }
        }

        string strTmp0 = XML_Get_ITEM_Text("LB_T_18", 0) + (int)XML_DB.g_lis_GV_I[18].nValue;
        string strTmp1 = XML_Get_ITEM_Text("LB_T_18", 1) + tmpCarNum;
        string strTmp2 = XML_Get_ITEM_Text("LB_T_18", 2) + tmpNum;
        string strTmp3 = XML_Get_ITEM_Text("LB_T_18", 3) + (XML_DB.g_lis_GV_I[19].nValue).ToString("c0");
        string strTmp4 = XML_Get_ITEM_Text("LB_T_18", 5) + (XML_DB.g_lis_GV_I[(int)GV_I.AdvSum].nValue);
        string strTmp5 = XML_Get_ITEM_Text("LB_T_18", 4) + ((int)XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue);
        string strTmp6 = XML_Get_ITEM_Text("LB_T_18", 7);
        label18.label.text = strTmp6 + "   " + strTmp0 + "   " + strTmp1 + "   " + strTmp2 + "   " + strTmp3 + "   " + strTmp4 + "   " + strTmp5 + "   " + strTmp6;

        strTmp0 = XML_Get_ITEM_Text("LB_T_18", 0) + (int)XML_DB.g_lis_GV_I[31].nValue;
        strTmp1 = XML_Get_ITEM_Text("LB_T_18", 1) + (int)XML_DB.g_lis_GV_I[29].nValue;
        strTmp2 = XML_Get_ITEM_Text("LB_T_18", 2) + (int)XML_DB.g_lis_GV_I[30].nValue;
        strTmp3 = XML_Get_ITEM_Text("LB_T_18", 3) + (XML_DB.g_lis_GV_I[26].nValue).ToString("c0");
        strTmp4 = XML_Get_ITEM_Text("LB_T_18", 5) + ((int)XML_DB.g_lis_GV_I[27].nValue);
        strTmp5 = XML_Get_ITEM_Text("LB_T_18", 4) + ((int)XML_DB.g_lis_GV_I[28].nValue);
        strTmp6 = XML_Get_ITEM_Text("LB_T_43", 3);
        label43.label.text = strTmp6 + "   " + strTmp0 + "   " + strTmp1 + "   " + strTmp2 + "   " + strTmp3 + "   " + strTmp4 + "   " + strTmp5 + "   " + strTmp6;

        int tmpMoney = (int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;
        int tmpAdv = (int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue;
        int tmpMarbles = (int)XML_DB.g_lis_GV_I[23].nValue;

        string strTmp6_1 = XML_Get_ITEM_Text("LB_T_18", 5) + tmpAdv;
        string strTmp6_2 = XML_Get_ITEM_Text("LB_T_18", 4) + tmpMarbles;
        string strTmp6_3 = XML_Get_ITEM_Text("LB_T_18", 6) + tmpMoney.ToString("c0");
        strTmp6 = XML_Get_ITEM_Text("LB_T_46", 1);
        label46.label.text = strTmp6 + "   " + strTmp6_1 + "   " + strTmp6_2 + "   " + strTmp6_3 + "   " + strTmp6;
    }

    private void Update_Label_money_now()
    {
        
        int tmpMoney = (int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue;
        int tmpAdv = (int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue;
        int tmpMarbles = (int)XML_DB.g_lis_GV_I[23].nValue;

        label55.label.text = tmpMoney.ToString("c0");
        if (!g_b_Hide_Ranking)
        {
            label12.label.text = XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
            label38.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv + XML_DB.g_lis_BaseValue_S[71].sValue + tmpMarbles;
            label19.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv + XML_DB.g_lis_BaseValue_S[71].sValue + tmpMarbles;
            label129.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv + XML_DB.g_lis_BaseValue_S[71].sValue + tmpMarbles;
            label135.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv + XML_DB.g_lis_BaseValue_S[71].sValue + tmpMarbles;
        }
        else
        {
            label12.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
            label38.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
            label19.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
            label129.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
            label135.label.text = tmpMoney.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + tmpAdv;
        }
    }

    private void CoinsAdd_Update(int _nValue)
    {
        g_n_MoneyAdd_New = _nValue;
        XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += _nValue;
        XML_DB.g_lis_GV_I[19].nValue += _nValue;
        XML_DB.g_lis_GV_I[26].nValue += _nValue;

        Update_Label_money_now();
        Update_RankShow_Total_Daily_Remain_Text();

        label45.label.text = XML_DB.g_lis_BaseValue_S[178].sValue + (int)XML_DB.g_lis_GV_I[19].nValue;
        XML_DB.GV_Save();
        RankInputShow(game_mode_state.In_AddCoins);
    }

    void Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public static iGUICode_World getInstance()
    {
        return instance;
    }

    private void setup_message_update()
    {
        switch ((int)XML_DB.g_lis_GV_I[11].nValue)
        {
            case 0:
                {
                }
                break;
            case 1:
                {
                }
                break;
        }
        switch ((int)XML_DB.g_lis_GV_I[12].nValue)
        {
            case 0:
                {
                }
                break;
            case 1:
                {
                }
                break;
            case 2:
                {
                }
                break;
        }
        switch (g_nSet_Disp)
        {
            case 0:
                {
                    
                }
                break;
            case 1:
                {
                   
                }
                break;
        }
    }

    private void setup_message_sound_update(bool bSaveReq)
    {
        if (!container18.enabled)
        {
            button22.label.text = XML_Get_ITEM_Text("button22", (int)XML_DB.g_lis_GV_I[13].nValue);
            button25.label.text = XML_Get_ITEM_Text("button25", (int)XML_DB.g_lis_GV_I[14].nValue);
            switch ((int)XML_DB.g_lis_GV_I[14].nValue)
            {
                case 0:
                    {
                        bgmMusic.Stop();
                    }
                    break;
                case 1:
                    {
                        bgmMusic.Play();
                    }
                    break;
            }
            
        }
        button23.label.text = XML_Get_ITEM_Text("button23", (int)XML_DB.g_lis_GV_I[15].nValue);
        button26.label.text = XML_Get_ITEM_Text("button26", (int)XML_DB.g_lis_GV_I[12].nValue);
        button24.label.text = XML_Get_ITEM_Text("button24", (int)XML_DB.g_lis_GV_I[11].nValue);
        button25.label.text = XML_Get_ITEM_Text("button25", (int)XML_DB.g_lis_GV_I[14].nValue);
        button56.label.text = XML_Get_ITEM_Text("button56", (int)XML_DB.g_lis_GV_I[34].nValue);
        button80.label.text = XML_Get_ITEM_Text("button80", (int)XML_DB.g_lis_GV_I[17].nValue);
        button81.label.text = XML_Get_ITEM_Text("button81", (int)XML_DB.g_lis_GV_I[16].nValue);
        button27.label.text = XML_Get_ITEM_Text("button27", (int)XML_DB.g_lis_GV_I[55].nValue);
        if (bSaveReq)
        {
            XML_DB.GV_Save();
        }
    }

    private void Shop_Buy_Item()
    {
        if (g_nBuy_Amount <= (int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue)
        {
            XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue -= g_nBuy_Amount;
            switch (g_nItemTypeSel)
            {
                case 0:
                    {
                        XML_DB.g_lis_GV_I[70].nValue += g_nBuy_Qty;
                        label8.label.text = XML_Get_ITEM_Text("label8", 0) + " " + XML_DB.g_lis_GV_I[70].nValue.ToString();
                    }

                    break;
                case 1:
                    {
                        XML_DB.g_lis_GV_I[71].nValue += g_nBuy_Qty;
                        label9.label.text = XML_Get_ITEM_Text("label8", 0) + " " + XML_DB.g_lis_GV_I[71].nValue.ToString();
                    }
                    break;
                case 2:
                    {
                        XML_DB.g_lis_GV_I[72].nValue += g_nBuy_Qty;
                        label10.label.text = XML_Get_ITEM_Text("label8", 0) + " " + XML_DB.g_lis_GV_I[72].nValue.ToString();
                    }
                    break;
                case 3:
                    {
                        XML_DB.g_lis_GV_I[4].nValue += g_nBuy_Qty;
                        label11.label.text = XML_DB.g_lis_GV_I[4].nValue.ToString();
                    }
                    break;
                case 4:
                    {
                        XML_DB.g_lis_GV_I[5].nValue += g_nBuy_Qty;
                        label173.label.text = XML_DB.g_lis_GV_I[5].nValue.ToString();
                    }
                    break;
                case 5:
                    {
                        XML_DB.g_lis_GV_I[6].nValue += g_nBuy_Qty;
                        label174.label.text = XML_DB.g_lis_GV_I[6].nValue.ToString();
                    }
                    break;
                case 6:
                    {
                        XML_DB.g_lis_GV_I[7].nValue += g_nBuy_Qty;
                        label175.label.text = XML_DB.g_lis_GV_I[7].nValue.ToString();
                    }
                    break;
                case 7:
                    {
                        XML_DB.g_lis_GV_I[8].nValue += g_nBuy_Qty;
                        label176.label.text = XML_DB.g_lis_GV_I[8].nValue.ToString();
                    }
                    break;
                case 8:
                    {                       
                        XML_DB.g_lis_GV_I[9].nValue += g_nBuy_Qty;
                        label177.label.text = XML_DB.g_lis_GV_I[9].nValue.ToString();
                    }
                    break;
            }
        }
        XML_DB.GV_Save();
        Update_Label_money_now();
    }

    private void setup_shop_item_detail_show(int nItemID)
    {
        if ((nItemID < 0) || (nItemID >= XML_DB.g_lis_Item.Count))
        {
            return;
        }
        if (((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue < 0) || ((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue >= XML_DB.lis_CarData.Count))
        {
            return;
        }
        label13.label.text = "10";
        
        container9.passive = true;
        g_nItemTypeSel = nItemID;
        g_nBuy_SinglePrice = 1;
        switch (nItemID)
        {
            case 0:
                {
                    image88.image = Resources.Load("shop/ic_health") as Texture;
                    g_nBuy_SinglePrice = XML_DB.Get_ItemTNK_Price(nItemID, (int)XML_DB.g_lis_GV_I[73].nValue);
                }break;
            case 1:
                {
                    image88.image = Resources.Load("shop/ic_airbomb_edge") as Texture;
                    g_nBuy_SinglePrice = XML_DB.Get_ItemTNK_Price(nItemID, (int)XML_DB.g_lis_GV_I[74].nValue);
                }
                break;
            case 2:
                {
                    image88.image = Resources.Load("shop/ic_tankbomb_edge") as Texture;
                    g_nBuy_SinglePrice = XML_DB.Get_ItemTNK_Price(nItemID, (int)XML_DB.g_lis_GV_I[75].nValue);
                }
                break;
        }
        label14.label.text = g_nBuy_Amount.ToString();
        label13.label.text = g_nBuy_Qty.ToString();
        g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
        label14.label.text = g_nBuy_Amount.ToString();

        if (g_nBuy_Amount <= (int)XML_DB.g_lis_GV_I[(int)eGV_I.Monster_Crush].nValue)
        {
            button54.setEnabled(true);
        }
        else
        {
            button54.setEnabled(false);
        }
    }

    private void Buy_Car()
    {
        if ((int)XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue > (int)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price)
        {
            XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue -= (int)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].Price;
            XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nLock = 0;
            XML_DB.g_lis_GV_I[29].nValue++;
            sel_car();
            XML_DB.GV_Save();
            RankInputShow(game_mode_state.In_BuyCar);
        }

    }

    private void Car_Skin_Init()
    {
        for (int tmpi = 0; tmpi < XML_DB.lis_CarData.Count; tmpi++)
        {
            int tmpVal = 0;
            if (XML_DB.lis_CarData[tmpi].nColor != -1)
            {
                tmpVal = XML_DB.lis_CarData[tmpi].nColor;
            }
            else
            {
                tmpVal = XML_DB.g_lis_Car[tmpi].nColor;
                XML_DB.lis_CarData[tmpi].nColor = tmpVal;
            }
        }
        string tmpstr = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        GameObject tmpsr = GameObject.FindWithTag(tmpstr);
        int tmpColorSet = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nColor;
        if ((tmpColorSet >= 0) && (tmpColorSet < 4))
        {
            Component[] tmpcs = tmpsr.GetComponentsInChildren<carSkin>();
            foreach (carSkin carshow in tmpcs)
            {
                carshow.Skin_Change((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue, tmpColorSet);
            }
        }

        Component[] tmpcs2 = tmpsr.GetComponentsInChildren<Shoot_Missile>();
        foreach (Shoot_Missile missileshow in tmpcs2)
        {
            missileshow.BodyShow(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Launcher);
        }
        Component[] tmpcs3 = tmpsr.GetComponentsInChildren<Shoot_Gun>();
        foreach (Shoot_Gun gunshow in tmpcs3)
        {
            gunshow.BodyShow(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun);
        }

        Car_Quality_Update();
    }

    private void Car_Quality_Update()
    {
        string tmpstr = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        GameObject tmpsr = GameObject.FindWithTag(tmpstr);
        Component[] tmpcs = tmpsr.GetComponentsInChildren<Opt_Reflect>();
        foreach (Opt_Reflect carquality in tmpcs)
        {
            {
                carquality.ShaderUpdate((int)XML_DB.g_lis_GV_I[55].nValue);
            }
        }
    }

    private void sel_car()
    {
        int tmpSel = (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;
        image142.setEnabled(true);//sel-
        image143.setEnabled(true);//sel+
        image264.setEnabled(true);//sel-
        image265.setEnabled(true);//sel+
        if ((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue <= 0)
        {
            image142.setEnabled(false);
            image264.setEnabled(false);
        }
        if ((int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue + 1 >= XML_DB.lis_CarData.Count)
        {
            image143.setEnabled(false);
            image265.setEnabled(false);
        }

        
        if (XML_DB.g_str_Lang == "BIG5")
        {
            label47.label.text = XML_DB.g_lis_Car[tmpSel].nam_big5;
        }
        else if (XML_DB.g_str_Lang == "GB")
        {
            label47.label.text = XML_DB.g_lis_Car[tmpSel].nam_gb;
        }
        else
        {
            label47.label.text = XML_DB.g_lis_Car[tmpSel].nam_eng;
        }
        if (XML_DB.lis_CarData[tmpSel].nLock == 1)
        {
            button30.setEnabled(false);
            image146.setEnabled(true);
            button74.setEnabled(false);
        }
        else
        {
            button30.setEnabled(true);
            image146.setEnabled(false);
            button74.setEnabled(true);
        }
        Update_Label_money_now();
    }
}
