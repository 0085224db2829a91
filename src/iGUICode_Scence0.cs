/*
 * Runs the in-battle HUD of a tank scene for the single-player modes and for multiplayer modes 15,
 * 20 and 25. Update waits for the XML_DB and gDat_Battle load flags, runs InitG once and
 * InitPlaySet once to spawn the tanks, then on every frame maps touches onto the player's Tank_AI
 * and refreshes the minimap, bars and timer. Every 30th frame it checks race distance, win and
 * loss, the Facebook share steps and the return from an ad. Results are written into
 * XML_DB.g_lis_GV_I and saved with GV_Save. All text comes from a language XML loaded into
 * g_lis_Lang and looked up by Name and SEQ.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System.Collections.Generic;
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;

public class iGUICode_Scence0 : MonoBehaviour
{
  /// <summary>
  /// Widget references for the iGUI layout, hidden from the Inspector. Start, InitG and the input
  /// code use them without null checks, so each one used there must be assigned before the scene
  /// starts.
  /// </summary>
  [HideInInspector] public iGUILabel label69;
  [HideInInspector] public iGUIImage image98;
  [HideInInspector] public iGUIContainer container9;
  [HideInInspector] public iGUIProgressBar progressBar2;
  [HideInInspector] public iGUIButton button31;
  [HideInInspector] public iGUIImage image97;
  [HideInInspector] public iGUIImage image96;
  [HideInInspector] public iGUILabel label68;
  [HideInInspector] public iGUIImage image95;
  [HideInInspector] public iGUILabel label67;
  [HideInInspector] public iGUIImage image94;
  [HideInInspector] public iGUILabel label66;
  [HideInInspector] public iGUIImage image93;
  [HideInInspector] public iGUILabel label65;
  [HideInInspector] public iGUIImage image92;
  [HideInInspector] public iGUILabel label64;
  [HideInInspector] public iGUILabel label63;
  [HideInInspector] public iGUIImage image91;
  [HideInInspector] public iGUILabel label62;
  [HideInInspector] public iGUIButton button30;
  [HideInInspector] public iGUILabel label61;
  [HideInInspector] public iGUIContainer container8;
  [HideInInspector] public iGUILabel label60;
  [HideInInspector] public iGUILabel label59;
  [HideInInspector] public iGUILabel label58;
  [HideInInspector] public iGUILabel label57;
  [HideInInspector] public iGUILabel label56;
  [HideInInspector] public iGUILabel label55;
  [HideInInspector] public iGUIImage image90;
  [HideInInspector] public iGUIImage image89;
  [HideInInspector] public iGUIImage image88;
  [HideInInspector] public iGUIImage image87;
  [HideInInspector] public iGUIImage image86;
  [HideInInspector] public iGUIImage image85;
  [HideInInspector] public iGUIImage image84;
  [HideInInspector] public iGUIImage image83;
  [HideInInspector] public iGUIImage image82;
  [HideInInspector] public iGUIImage image81;
  [HideInInspector] public iGUIImage image38;
  [HideInInspector] public iGUIImage image35;
  [HideInInspector] public iGUILabel label54;
  [HideInInspector] public iGUILabel label27;
  [HideInInspector] public iGUILabel label26;
  [HideInInspector] public iGUILabel label25;
  [HideInInspector] public iGUILabel label53;
  [HideInInspector] public iGUIImage image80;
  [HideInInspector] public iGUIContainer container7;
  [HideInInspector] public iGUIImage image79;
  [HideInInspector] public iGUIImage image78;
  [HideInInspector] public iGUIImage image77;
  [HideInInspector] public iGUIImage image76;
  [HideInInspector] public iGUIImage image75;
  [HideInInspector] public iGUIImage image74;
  [HideInInspector] public iGUIButton button29;
  [HideInInspector] public iGUIButton button28;
  [HideInInspector] public iGUIButton button27;
  [HideInInspector] public iGUIButton button26;
  [HideInInspector] public iGUIButton button25;
  [HideInInspector] public iGUIButton button24;
  [HideInInspector] public iGUIButton button23;
  [HideInInspector] public iGUIButton button22;
  [HideInInspector] public iGUIButton button20;
  [HideInInspector] public iGUILabel label28;
  [HideInInspector] public iGUIImage image65;
  [HideInInspector] public iGUIImage image64;
  [HideInInspector] public iGUIImage image63;
  [HideInInspector] public iGUIImage image62;
  [HideInInspector] public iGUIImage image61;
  [HideInInspector] public iGUIImage image60;
  [HideInInspector] public iGUIButton button21;
  [HideInInspector] public iGUILabel label52;
  [HideInInspector] public iGUILabel label51;
  [HideInInspector] public iGUIImage image73;
  [HideInInspector] public iGUIContainer container6;
  [HideInInspector] public iGUILabel label50;
  [HideInInspector] public iGUILabel label49;
  [HideInInspector] public iGUILabel label48;
  [HideInInspector] public iGUILabel label47;
  [HideInInspector] public iGUILabel label46;
  [HideInInspector] public iGUILabel label45;
  [HideInInspector] public iGUILabel label44;
  [HideInInspector] public iGUILabel label43;
  [HideInInspector] public iGUILabel label42;
  [HideInInspector] public iGUILabel label41;
  [HideInInspector] public iGUILabel label40;
  [HideInInspector] public iGUILabel label39;
  [HideInInspector] public iGUIImage image72;
  [HideInInspector] public iGUIImage image71;
  [HideInInspector] public iGUIImage image70;
  [HideInInspector] public iGUIImage image69;
  [HideInInspector] public iGUIImage image68;
  [HideInInspector] public iGUIImage image67;
  [HideInInspector] public iGUILabel label38;
  [HideInInspector] public iGUILabel label37;
  [HideInInspector] public iGUILabel label36;
  [HideInInspector] public iGUILabel label35;
  [HideInInspector] public iGUILabel label34;
  [HideInInspector] public iGUILabel label33;
  [HideInInspector] public iGUILabel label32;
  [HideInInspector] public iGUILabel label31;
  [HideInInspector] public iGUILabel label30;
  [HideInInspector] public iGUIImage image66;
  [HideInInspector] public iGUIContainer container5;
  [HideInInspector] public iGUIImage image53;
  [HideInInspector] public iGUIImage image40;
  [HideInInspector] public iGUIImage image39;
  [HideInInspector] public iGUIContainer container4;
  [HideInInspector] public iGUILabel label29;
  [HideInInspector] public iGUIButton button19;
  [HideInInspector] public iGUIButton button18;
  [HideInInspector] public iGUIImage image34;
  [HideInInspector] public iGUIButton button17;
  [HideInInspector] public iGUILabel label24;
  [HideInInspector] public iGUILabel label23;
  [HideInInspector] public iGUIImage image33;
  [HideInInspector] public iGUIImage image32;
  [HideInInspector] public iGUIImage image30;
  [HideInInspector] public iGUIButton button16;
  [HideInInspector] public iGUILabel label22;
  [HideInInspector] public iGUIImage image29;
  [HideInInspector] public iGUIButton button15;
  [HideInInspector] public iGUIButton button14;
  [HideInInspector] public iGUIButton button6;
  [HideInInspector] public iGUIButton button5;
  [HideInInspector] public iGUIButton button4;
  [HideInInspector] public iGUIButton button3;
  [HideInInspector] public iGUILabel label21;
  [HideInInspector] public iGUILabel label20;
  [HideInInspector] public iGUILabel label19;
  [HideInInspector] public iGUILabel label18;
  [HideInInspector] public iGUILabel label17;
  [HideInInspector] public iGUILabel label16;
  [HideInInspector] public iGUIImage image59;
  [HideInInspector] public iGUIImage image58;
  [HideInInspector] public iGUIImage image57;
  [HideInInspector] public iGUIImage image56;
  [HideInInspector] public iGUIImage image55;
  [HideInInspector] public iGUIImage image54;
  [HideInInspector] public iGUIImage image52;
  [HideInInspector] public iGUIImage image51;
  [HideInInspector] public iGUIImage image50;
  [HideInInspector] public iGUIImage image49;
  [HideInInspector] public iGUIImage image48;
  [HideInInspector] public iGUIImage image47;
  [HideInInspector] public iGUIImage image46;
  [HideInInspector] public iGUIButton button13;
  [HideInInspector] public iGUIButton button12;
  [HideInInspector] public iGUIButton button11;
  [HideInInspector] public iGUIImage image45;
  [HideInInspector] public iGUIButton button10;
  [HideInInspector] public iGUIImage image44;
  [HideInInspector] public iGUIImage image43;
  [HideInInspector] public iGUIImage image42;
  [HideInInspector] public iGUIButton button9;
  [HideInInspector] public iGUIButton button8;
  [HideInInspector] public iGUIProgressBar progressBar1;
  [HideInInspector] public iGUIImage image41;
  [HideInInspector] public iGUISwitch switch1;
  [HideInInspector] public iGUIContainer container3;
  [HideInInspector] public iGUIButton button7;
  [HideInInspector] public iGUILabel label15;
  [HideInInspector] public iGUILabel label14;
  [HideInInspector] public iGUILabel label13;
  [HideInInspector] public iGUIButton button2;
  [HideInInspector] public iGUIButton button1;
  [HideInInspector] public iGUIImage image37;
  [HideInInspector] public iGUIImage image36;
  [HideInInspector] public iGUILabel label12;
  [HideInInspector] public iGUILabel label11;
  [HideInInspector] public iGUILabel label10;
  [HideInInspector] public iGUILabel label9;
  [HideInInspector] public iGUILabel label8;
  [HideInInspector] public iGUILabel label7;
  [HideInInspector] public iGUILabel label6;
  [HideInInspector] public iGUILabel label5;
  [HideInInspector] public iGUIImage image31;
  [HideInInspector] public iGUIImage image28;
  [HideInInspector] public iGUIImage image27;
  [HideInInspector] public iGUIImage image26;
  [HideInInspector] public iGUIContainer container2;
  [HideInInspector] public iGUIImage image25;
  [HideInInspector] public iGUIImage image24;
  [HideInInspector] public iGUIImage image23;
  [HideInInspector] public iGUIImage image22;
  [HideInInspector] public iGUILabel label4;
  [HideInInspector] public iGUILabel label3;
  [HideInInspector] public iGUILabel label2;
  [HideInInspector] public iGUILabel label1;
  [HideInInspector] public iGUIImage image21;
  [HideInInspector] public iGUIImage image20;
  [HideInInspector] public iGUIImage image19;
  [HideInInspector] public iGUIImage image18;
  [HideInInspector] public iGUIImage image17;
  [HideInInspector] public iGUIImage image16;
  [HideInInspector] public iGUIImage image15;
  [HideInInspector] public iGUIImage image14;
  [HideInInspector] public iGUIImage image13;
  [HideInInspector] public iGUIImage image12;
  [HideInInspector] public iGUIImage image11;
  [HideInInspector] public iGUIImage image10;
  [HideInInspector] public iGUIImage image9;
  [HideInInspector] public iGUIImage image8;
  [HideInInspector] public iGUIImage image7;
  [HideInInspector] public iGUIImage image6;
  [HideInInspector] public iGUIImage image5;
  [HideInInspector] public iGUIImage image4;
  [HideInInspector] public iGUIImage image3;
  [HideInInspector] public iGUIImage image2;
  [HideInInspector] public iGUIImage image1;
  [HideInInspector] public iGUIContainer container1;
  [HideInInspector] public iGUIRoot root1;

  /// <summary>
  /// Background music. It plays and loops only when GV_I[14] is 1, and it stops when a round ends
  /// in a win or a loss.
  /// </summary>
  public AudioSource bgmMusic;
  /// <summary>
  /// Looped after a win, but only while GV_I[14] is 1.
  /// </summary>
  public AudioSource Music_Win;
  /// <summary>
  /// Looped after a loss, and stopped again by Continue_this_mis when the player continues.
  /// </summary>
  public AudioSource Music_Fail;

  /// <summary>
  /// Profile picture texture. Load_Facebook_Image creates it at 4x4, and LoadImageIntoTexture then
  /// resizes it to the downloaded picture.
  /// </summary>
  private Texture2D g_tex_FB_Profile;

  //*******************************
  private float g_f_Time2ShowAdv;

  /// <summary>
  /// Ad flow state. Button5 sets 1 while container9 waits, Update sets 2 once the interstitial is
  /// shown, and 10 after NextRound runs. Check_Admob_Click does nothing while the value is above 0.
  /// </summary>
  private int g_n_AdvShow;


  /// <summary>
  /// Toggled between 0 and 1 by button22 and copied onto the player's Tank_AI.
  /// </summary>
  private int g_nSet_Accelero_Axis_Swap;

  /// <summary>
  /// Screen centre of the minimap image4, set by Update_Image_PosMap. Every marker position is an
  /// offset from this point.
  /// </summary>
  private float g_fMap_Mid_X;
  private float g_fMap_Mid_Y;
  /// <summary>
  /// Minimap pixels per world unit on each axis. For example, a 200-pixel-wide map drawn for 100
  /// world units gives 2.
  /// </summary>
  private float g_fMap_Mid_X_Ratio;
  private float g_fMap_Mid_Y_Ratio;

  //////////////////////////
  private bool g_b_Hide_FB_Button;
  public int g_n_SB_Capture;


  /// <summary>
  /// Number of Facebook post retries, shown on button16 and reset to 0 after a successful post.
  /// </summary>
  private int g_n_FB_Fail_Post_Count;


  private int g_nMultiplayer_Start_CountDownCount;

  /// <summary>
  /// Share flow. 0 means no capture yet, so button16 starts one. Check_FB_Share sets 1 when the
  /// capture is done, and ResultMenu_Anim_Capture sets 2 once the preview is loaded.
  /// </summary>
  private int g_n_Facebook_Stage;
  private int g_n_Facebook_logon_status;

  /// <summary>
  /// Counter for the Facebook login wait.
  /// </summary>
  private int g_n_FB_wait_login_count;


  /// <summary>
  /// Labels and buttons whose text and font size the language pass may overwrite, filled by
  /// Add_LabBtn_To_Bank.
  /// </summary>
  private List<iGUILabel> g_lis_igui_lbl;
  private List<iGUIButton> g_lis_igui_btn;


#region "Using in Single/Multi"
  /// <summary>
  /// 0 or 1 toggle for the profile picture shown by button18. reStartGame resets it to 0.
  /// </summary>
  private int g_n_Show_FB_Profile_Pic;
  /// <summary>
  /// The player's own Tank_AI. Unity's overloaded bool test reads false once the tank object is
  /// destroyed, so every method here treats a false test as the player being dead.
  /// </summary>
  private Tank_AI g_scpt_PlayerAI;



  ///////////////////////////////////////////


  private float g_f_CapturingTime;
  /// <summary>
  /// Screenshot steps: 0 idle, 1 requested by button16, 2 capture now, 999 wait after capture, 10
  /// progress display. Check_FB_Share advances it and resets it to 0.
  /// </summary>
  private int g_n_Start_Screen_Capture;




  /// <summary>
  /// Flag for speed monitoring.
  /// </summary>
  private bool g_b_Monitor_Speed_Start;


  /// <summary>
  /// Set when leaving for scene 1. Check_Server_Down stops reacting once it is set, and Update
  /// loads scene 1 when it sees it.
  /// </summary>
  private bool g_bReq_Quit;

  /// <summary>
  /// User profile string.
  /// </summary>
  private string g_str_User_Profile;

  /// <summary>
  /// Flap flag.
  /// </summary>
  private bool g_b_Flap;

  /// <summary>
  /// Set by button21. Update then returns right after InitG, so nothing else in the scene is driven
  /// any more.
  /// </summary>
  private bool g_b_Finish;
  /// <summary>
  /// Delay before Result_Mode_Multi starts judging, accumulated one deltaTime per call.
  /// </summary>
  private float g_f_Time2Start2CheckResult;

  /// <summary>
  /// Edge-detection locks for touch regions. A held finger triggers the action once, and the lock
  /// clears when no touch is in the region.
  /// </summary>
  private bool g_b_button10_lock;
  private bool g_b_button11_lock;
  private bool g_b_button12_lock;
  private bool g_b_button13_lock;
  private bool g_b_button24_lock;
  private bool g_b_image56_lock = false;

  private bool g_b_image41_lock = false;
  private bool g_b_image42_lock = false;

  private bool g_b_image79_lock = false;

  private bool g_b_image58_lock = false;

  //Only For Server Check
  private int g_n_bypassLoginPostImage;

#endregion

#region "Tools funciton"
  /// <summary>
  /// 0 before the tanks exist, 1 while fighting, 2 after the result screen opens. Input and result
  /// checks only act at 1.
  /// </summary>
  private int g_nBattleStage = 0; //0=Init, 1=Battle, 2=Over
  /// <summary>
  /// Wait after the screenshot is taken, before the progress display starts. The threshold is 0.05
  /// of accumulated time.
  /// </summary>
  private float g_f_WaitTimeShowPreview;

  /// <summary>
  /// Counter used to animate the trailing dots on button16, taken modulo 6.
  /// </summary>
  private int g_nWaitDot;
#endregion


  //************************************************
  //LANG XML
  //************************************************
  public class clsLang
  {
    /// <summary>
    /// Name is the widget name the entry targets, matched against variableName. SEQ selects one of
    /// several texts for the same name, and the automatic pass uses only SEQ 0. VAR is a second key
    /// that sets only the font size.
    /// </summary>
    public string Name;
    public int SEQ;
    public string VAR;
    /// <summary>
    /// fDFS is the dynamic font size before the screen-aspect correction. sTEXT is the text with
    /// each '~' already replaced by a newline.
    /// </summary>
    public float fDFS;
    public string sTEXT;
  }

  /// <summary>
  /// Every lookup walks this list in order and returns on the first match, so a duplicate Name and
  /// SEQ pair never wins.
  /// </summary>
  private List<clsLang> g_lis_Lang; //The language entries loaded from the XML file

  /// <summary>
  /// The language file path is "xml/" plus this prefix plus XML_DB.g_str_Lang, loaded from
  /// Resources.
  /// </summary>
  private string g_lang_table_name = "Language_game_";

#region "GGS Main GUI"
  /// <summary>
  /// Holds one marker image. Start fills six of these with image60 to image65 and hides them.
  /// </summary>
  public class clsGGSGUIItems
  {
    public iGUIImage img_Pic;
  }

  /// <summary>
  /// Static, so it survives between instances. Start creates it again each time the scene starts.
  /// </summary>
  public static List<clsGGSGUIItems> g_lis_GGSGUIItems;

#endregion

#region "Ending Result GUI"
  /// <summary>
  /// One row of the result table, with a picture, name label and score label. Start binds six rows
  /// to image67 to 72, label39 to 44 and label45 to 50, and clears them.
  /// </summary>
  public class clsResultGUIItems
  {
    public iGUIImage img_Pic;
    public iGUILabel lblName;
    public iGUILabel lblScore;
    public string strParticiptant;
    public float fRacLength;
  }

  /// <summary>
  /// Static like g_lis_GGSGUIItems and rebuilt in Start.
  /// </summary>
  public static List<clsResultGUIItems> g_lis_ResultGUIItems;
  #endregion



  //GGS Main GUI
  //************************************************
  //************************************************
  #region "Var"

#region "Single Using"
  //CAR CREATE
  private GameObject[] gobjs_Car;

  /// <summary>
  /// -1 left, 1 right, 0 none. A key-up clears the value only if it still holds that key's
  /// direction, so releasing left while right is held keeps 1.
  /// </summary>
  private int g_nPlayerMoveDir;
  private bool g_bReqGotoTrackSel;
  /// <summary>
  /// Restart flag.
  /// </summary>
  private int g_n_No_Restart;


  /// <summary>
  /// Frames counted on the result screen. The preview loads once the count passes 30 after a
  /// capture.
  /// </summary>
  private int g_nScreenCapture_TimeCount;
  /// <summary>
  /// When true, Create_Cars spawns exactly two tanks, unless the tank-destroy mode sets its own
  /// count.
  /// </summary>
  private bool g_b_AutoRun;
  /// <summary>
  /// The player's rank.
  /// </summary>
  private int g_nPlayer_Rank;
  /// <summary>
  /// The player's control type.
  /// </summary>
  private int g_nPlayerControlType;
  /// <summary>
  /// Anti-slip option, 0 or 1, stored in GV_I[34] and cycled by button31.
  /// </summary>
  private int g_nAntiSlipOut;

  private Texture2D tex_ScreenCapture;

  /// <summary>
  /// Global run counter.
  /// </summary>
  private int g_nGlobalRunCount;

  /// <summary>
  /// Becomes 1 once InitPlaySet has spawned the tanks. Update_Prog and the touch handler do nothing
  /// before then.
  /// </summary>
  private int g_nBattleStart;

  private int g_nPopUpMenuStage; //0=Nothing 1=Show some popup menu

  /// <summary>
  /// The player's time, as text.
  /// </summary>
  private string g_strPlayer_Time;


  /// <summary>
  /// Fade value after a successful share. It rises 0.1 per check up to 2.0: the label fades in up
  /// to 1.0, and the countdown on button16 ends at 2.0.
  /// </summary>
  private float g_f_FB_ShareDone_Opacity;

  /// <summary>
  /// Copied into GV_I[11] by reStartGame before the scene reloads.
  /// </summary>
  private int g_nPrev_View_Type;


  /// <summary>
  /// Speed-up stage.
  /// </summary>
  private int g_nSpeedUpStage;

  /// <summary>
  /// 0 idle, 1 post in progress, 2 post done and fading, 3 finished. Check_FB_Share drives it.
  /// </summary>
  private int g_nFB_Share_Status;


  /// <summary>
  /// Scale cycle for the result-screen images, from 0.2 up to 2.5 in steps of 0.05.
  /// </summary>
  private float g_f_Anim_Scale;

  /// <summary>
  /// Frame counter. Update runs its slower checks only when it reaches 30, then resets it.
  /// </summary>
  private int g_nRunCount;
  /// <summary>
  /// Time accumulated while the multiplayer opening is shown. The host sends the countdown once
  /// this is between 3 and 4.
  /// </summary>
  private float g_fBattleStartCountDown;
  /// <summary>
  /// 20 in the multiplayer modes until the host sends the countdown, then 1. Opening_Show and
  /// ObjectiveShow stay idle while it is 20.
  /// </summary>
  private int g_nBattleStartCountDownStage;


  /// <summary>
  /// Race target distance in metres and the money paid for reaching it. Both come from the scene's
  /// prize string in InitPlaySet.
  /// </summary>
  private int g_nTg_Dist;
  private int g_nTg_Award;
  // Race modes: when the run started, the metres the player's tank has covered, and where it was at the last count.
  private float g_f_RunStart;
  /// <summary>
  /// Metres covered, summed from straight-line steps between samples.
  /// </summary>
  private float g_f_RunDist;
  /// <summary>
  /// Position at the last sample. It is meaningful only while g_b_RunCount is true.
  /// </summary>
  private Vector3 g_v3_RunLastPos;
  /// <summary>
  /// False means there is no previous sample, so the next call only records a position and adds no
  /// distance.
  /// </summary>
  private bool g_b_RunCount;
  private string g_str_niceTime = "none";

  /// <summary>
  /// Index 0 to 8 of the item picked in the shop panel, in the same order as the _ID cases of
  /// PopUpShopMenu.
  /// </summary>
  private int g_n_1dollarItemType;


  //************************************************
  private static iGUICode_Scence0 instance;
  /// <summary>
  /// Index into XML_DB.lis_CarData and g_lis_Car for the player's tank, read from the Sel_Car saved
  /// value in InitG.
  /// </summary>
  private int g_nCarSel;

  //************************************************
  //GUI xml tools
  //********************************
#endregion
  private float g_f_Pic_tiring_angle;

  /// <summary>
  /// Name of the screenshot file. The code reads it back from Application.persistentDataPath, both
  /// for the preview and for the Facebook post.
  /// </summary>
  public static string screenshotFilename = "Screenshot.png";


  /// <summary>
  /// Brake flag.
  /// </summary>
  private bool g_bBrake;

  /// <summary>
  /// Countdown from 2.0 shared by Opening_Show, Opening_Show_Multi and ObjectiveShow. Opacity
  /// follows it once it drops to 1.0 or below, and the widget hides when it goes below 0.
  /// </summary>
  private float g_f_Open_FadeOutRate = 2.0f;

  /// <summary>
  /// Stored content of label4.
  /// </summary>
  private string g_strLabel4content;
  /// <summary>
  /// Language index.
  /// </summary>
  private int g_nLang;

  /// <summary>
  /// True until Update has run InitG once, after the XML data is loaded.
  /// </summary>
  private bool g_bReq_Init = true;
  /// <summary>
  /// The health item's cooldown, shown as the icon's opacity. It drops to 0 on use, and Update
  /// refills it to 1 over 3 seconds.
  /// </summary>
  private float g_f_image56_opacity = 1.0f;



  /// <summary>
  /// Win flag.
  /// </summary>
  private bool g_bWin;
  /// <summary>
  /// Steering pad offset, normalised to -1..1 per axis, with up positive. It keeps its value across
  /// frames and is zeroed only when no steer or brake touch is present.
  /// </summary>
  private Vector2 g_v2_DeltaTouch = Vector2.zero;
  /// <summary>
  /// Seconds left in the battle. InitG replaces the 120 default with the scene's MTime. Only modes
  /// up to 10 count it down.
  /// </summary>
  private float g_f_BattleTime = 120.0f;

  /// <summary>
  /// Number of used slots in gobjs_Car. Create_Cars and Create_Cars_Multi overwrite it, and loops
  /// over tanks stop at this count.
  /// </summary>
  private int g_nTotalCar = 6;




  //Mine AMMO
  private ObscuredInt g_nRec_Item_Mine = 0;
  /// <summary>
  /// ObscuredInt stores the value encrypted in memory and converts to and from int implicitly.
  /// These are the weapon stocks copied from GV_I[4] to GV_I[10] in InitG and written back by
  /// Save_Weapon.
  /// </summary>
  private ObscuredInt g_nRec_Item_Gun_S = 0;

  private ObscuredInt g_nRec_Item_Missile_SRAM_S = 0;



  private ObscuredInt g_nRec_Item_Missile_LRCM_G = 0;
  private ObscuredInt g_nRec_Item_Missile_LRCM_S = 0;
  private ObscuredInt g_nRec_Item_Missile_AMM_G = 0;
  private ObscuredInt g_nRec_Item_Missile_AMM_S = 0;


  /// <summary>
  /// Steering sensitivity step, 0 to 4. Button20 maps it to 0.5, 0.75, 1.0, 1.25 and 1.5, and the
  /// default 2 means 1.0.
  /// </summary>
  private int g_nRec_Sensitive = 2;




  /// <summary>
  /// True until InitPlaySet has run once, so the tanks are spawned only once per scene load.
  /// </summary>
  private bool g_bInitPlay = true;

  private int g_n_CPU_CAR_Speed = -1;


  #endregion
  //************************************************

  float g_fEduOpt = 1.5f;

  /// <summary>
  /// World size of the minimap area in units. Update_Image_PosMap overwrites it from the scene
  /// data.
  /// </summary>
  float g_fMapWidth = 100;
  float g_fMapHeight = 100;

  //************************************************
  //@MethodName : Update_Image_PosMap
  //@Desc       : First time update map and map markers
  //@Parm       :
  private void Update_Image_PosMap()
  {
    // Scene index into XML_DB.g_lis_Scene. It also picks the map texture and its size, so it must
    // already be valid here.
    int nID = gDat_Battle.g_s_nSceneID;

    image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[nID].PosMapName) as Texture;
    g_fMapWidth = XML_DB.g_lis_Scene[nID].PosMapSizeW;
    g_fMapHeight = XML_DB.g_lis_Scene[nID].PosMapSizeH;

    // Taking the rect after the texture has been assigned gives the map's screen box.
    // MapPos_update and MapPos_update_Multi reuse the centre and ratios computed from it on every
    // frame.
    Rect rectAP = image4.getAbsoluteRect();
    g_fMap_Mid_X = rectAP.x + rectAP.width / 2.0f;
    g_fMap_Mid_Y = rectAP.y + rectAP.height / 2.0f;
    g_fMap_Mid_X_Ratio = rectAP.width / g_fMapWidth;
    g_fMap_Mid_Y_Ratio = rectAP.height / g_fMapHeight;


    // In the single-player modes, markers for slots that will hold no tank are hidden. Slots 0 and
    // 1 are never hidden here. For example, with g_nTotalCar 3 the loop runs z = 3, 4, 5 and hides
    // image18, image19 and image20. This relies on Create_Cars having already set g_nTotalCar,
    // which InitPlaySet ensures by order.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue <= 10)
    {
      image15.setScale(2.0f);
      for (int z = g_nTotalCar; z < 6; z++)
      {
        switch (z)
        {
          case 2: image17.setEnabled(false); break;
          case 3: image18.setEnabled(false); break;
          case 4: image19.setEnabled(false); break;
          case 5: image20.setEnabled(false); break;
        }
      }
    }

    // In the multiplayer modes, a member slot's marker is shown only if the member is in use with
    // status 2. The local player's slot gets the spot_Player texture on layer 1 at double scale,
    // and the other slots get the red texture. Slots beyond 5 have no marker.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      for (int z = 0; z < NetCoreWork.g_lis_RoomMemeber.Count; z++)
      {
        if (NetCoreWork.g_lis_RoomMemeber[z].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[z].bUse == true)
        {
          switch (z)
          {
            case 0:
              image15.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image15.image = Resources.Load("game/spot_Player") as Texture;
                image15.layer = 1;
                image15.setScale(2.0f);
              }
              else {
                image15.image = Resources.Load("game/red") as Texture;
              }
              break;
            case 1:
              image16.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image16.image = Resources.Load("game/spot_Player") as Texture;
                image16.layer = 1;
                image16.setScale(2.0f);
              }
              else {
                image16.image = Resources.Load("game/red") as Texture;
              }
              break;
            case 2:
              image17.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image17.image = Resources.Load("game/spot_Player") as Texture;
                image17.layer = 1;
                image17.setScale(2.0f);
              }
              else {
                image17.image = Resources.Load("game/red") as Texture;
              }
              break;
            case 3:
              image18.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image18.image = Resources.Load("game/spot_Player") as Texture;
                image18.layer = 1;
                image18.setScale(2.0f);
              }
              else {
                image18.image = Resources.Load("game/red") as Texture;
              }
              break;
            case 4:
              image19.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image19.image = Resources.Load("game/spot_Player") as Texture;
                image19.layer = 1;
                image19.setScale(2.0f);
              }
              else {
                image19.image = Resources.Load("game/red") as Texture;
              }
              break;
            case 5:
              image20.setEnabled(true);
              if (z == NetCoreWork.g_n_ChatRoomSeqID)
              {
                image20.image = Resources.Load("game/spot_Player") as Texture;
                image20.layer = 1;
                image20.setScale(2.0f);
              }
              else {
                image20.image = Resources.Load("game/red") as Texture;
              }
              break;
          }
        }
        else {

          switch (z)
          {
            case 0: image15.setEnabled(false); break;
            case 1: image16.setEnabled(false); break;
            case 2: image17.setEnabled(false); break;
            case 3: image18.setEnabled(false); break;
            case 4: image19.setEnabled(false); break;
            case 5: image20.setEnabled(false); break;
          }

        }
      }


    }

  }

  //************************************************
  //@MethodName : Awake
  //@Desc       :
  private void Awake()
  {
    // getInstance returns this, so it returns null before Awake has run.
    instance = this;
    // Keeps the screen from dimming during a match.
    Screen.sleepTimeout = SleepTimeout.NeverSleep;

  }
  //*****************************************************
  //@MethodName : getInstance
  //@Desc       : Single Turn...
  //@Parm       : 
  public static iGUICode_Scence0 getInstance()
  {
    return instance;
  }
  //*****************************************************
  //@MethodName : image3_Click
  //@Desc       : button "image3" clicked
  //@Parm       : caller - reference to the caller iGUIImage button
  public void image3_Click(iGUIImage caller)
  {
    // Ignores taps while a popup is open.
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
  }
  //*****************************************************
  //@MethodName : image44_Click
  //@Desc       : button "image44" clicked
  //@Parm       : caller - reference to the caller iGUIImage button
  public void image44_Click(iGUIImage caller)
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
  }
  /// <summary>
  /// Opens the shop panel with item _ID enlarged. Mode 10 and builds with in-app purchases hidden
  /// return at once without opening anything.
  /// </summary>
  private void PopUpShopMenu(int _ID)
  {
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 10)
    {
      return;
    }

    if (XML_DB.g_b_Hide_Game_IAP)
    {
      return;
    }

    container3.setEnabled(true);
    // Single-player pauses the simulation with timeScale 0. Multiplayer keeps running because
    // other players' tanks are not paused. Button6 and button14 restore timeScale to 1.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      Time.timeScale = 0.0f;
    }
    g_nPopUpMenuStage = 1;
    label29.label.text = XML_Get_ITEM_Text("label29", (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue);
    button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);

    container7.setEnabled(true);
    // Resetting all scales first ensures only the chosen item shows at 1.5 after the switch below.
    Items_Image_Reset();
    Items_Display();

    switch (_ID)
    {
      case 0: image35.setScale(1.5f); break;
      case 1: image38.setScale(1.5f); break;
      case 2: image54.setScale(1.5f); break;
      case 3: image81.setScale(1.5f); break;
      case 4: image82.setScale(1.5f); break;
      case 5: image83.setScale(1.5f); break;
      case 6: image84.setScale(1.5f); break;
      case 7: image85.setScale(1.5f); break;
      case 8: image86.setScale(1.5f); break;
    }
  }
  //*****************************************************
  //@MethodName : image5_Click
  //@Desc       : button "image5" clicked
  //@Parm       : caller - reference to the caller iGUIImage button
  public void image5_Click(iGUIImage caller)
  {
    // Opens the pause menu container3. A second tap while it is open does nothing.
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    XML_DB.SndEffect_Play(0);
    container3.setEnabled(true);

    // Pauses only the single-player modes, as in PopUpShopMenu.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      Time.timeScale = 0.0f;
    }

    g_nPopUpMenuStage = 1;

    // Restart is disabled in multiplayer because reStartGame would reload the scene on this device
    // only.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      button14.setEnabled(false);
    }


    label29.label.text = XML_Get_ITEM_Text("label29", (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue);
    button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);


  }


  //*****************************************************
  //@MethodName : image37_Click
  //@Desc       : button "image37" clicked
  //@Parm       : caller - reference to the caller iGUIImage button
  public void image37_Click(iGUIImage caller)
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
  }
  //*****************************************************
  //@MethodName : Act_Move_Left_KeyUp
  //@Desc       :
  private void Act_Move_Left_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    // Clears the direction only if it is still left. See g_nPlayerMoveDir.
    if (g_nPlayerMoveDir == -1)
    {
      g_nPlayerMoveDir = 0;
    }
  }

  //*****************************************************
  //@MethodName : Act_Move_Left_KeyDown
  //@Desc       :
  private void Act_Move_Left_KeyDown()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    g_nPlayerMoveDir = -1;
  }

  //*****************************************************
  //@MethodName : button1_ClickUp
  //@Desc       : button "button1" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button1_ClickUp(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button1_ClickDown
  //@Desc       : button "button1" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button1_ClickDown(iGUIButton caller)
  {
  }

  //*****************************************************
  //@MethodName : Act_Move_Right_KeyUp
  //@Desc       :
  private void Act_Move_Right_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    if (g_nPlayerMoveDir == 1)
    {
      g_nPlayerMoveDir = 0;
    }
  }

  //*****************************************************
  //@MethodName : Act_Move_Right_KeyDown
  //@Desc       :

  private void Act_Move_Right_KeyDown()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    g_nPlayerMoveDir = 1;
  }

  //*****************************************************
  //@MethodName : button2_ClickUp
  //@Desc       : button "button2" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button2_ClickUp(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button2_ClickDown
  //@Desc       : button "button2" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button2_ClickDown(iGUIButton caller)
  {
  }



  //*****************************************************
  //@MethodName : Act_SpeedUp_KeyUp
  //@Desc       : 
  private void Act_SpeedUp_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }




  }

  //*****************************************************
  //@MethodName : Act_Heli_KeyDown
  //@Desc       : 
  private void Act_Heli_KeyDown()
  {



  }

  //*****************************************************
  //@MethodName : Act_SpeedUp_KeyDown
  //@Desc       : 
  private void Act_SpeedUp_KeyDown()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }



  }



  //*****************************************************
  //@MethodName : button10_ClickUp
  //@Desc       : button "button10" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button10_ClickUp(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button10_ClickDown
  //@Desc       : button "button10" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button10_ClickDown(iGUIButton caller)
  {
  }

  //*****************************************************
  //@MethodName : Act_Gun_KeyUp
  //@Desc       : 
  private void Act_Gun_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }


  }

  //*****************************************************
  //@MethodName : Act_Gun_KeyDown
  //@Desc       : 
  private void Act_Gun_KeyDown(int _DirType)
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    // One round of the equipped gun (weapon_detail 2: flags, then attack) from the stock in GV_I[1].
    if (!g_scpt_PlayerAI || (int)XML_DB.g_lis_GV_I[1].nValue <= 0)
    {
      return;
    }
    // Field 3 of the gun's weapon_detail string, split on '_', is the attack passed to Fire_Gun.
    // Stock is used up only if Fire_Gun reports a shot. The count lives directly in GV_I[1], not
    // in g_nRec_Item_Gun_S.
    string[] strArr = XML_DB.Get_WeaponDetail_Content(2, 0, XML_DB.lis_CarData[g_nCarSel].nWD_L_Gun).Split('_');
    if (g_scpt_PlayerAI.Fire_Gun(int.Parse(strArr[3])))
    {
      XML_DB.g_lis_GV_I[1].nValue--;
      button11.label.text = XML_DB.g_lis_GV_I[1].nValue.ToString();
    }

  }

  //*****************************************************
  //@MethodName : button11_ClickUp
  //@Desc       : button "button11" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button11_ClickUp(iGUIButton caller)
  {

    Act_Gun_KeyUp();
  }

  //*****************************************************
  //@MethodName : button11_ClickDown
  //@Desc       : button "button11" clicked
  //@Parm       : caller - reference to the caller iGUIButton button

  public void button11_ClickDown(iGUIButton caller)
  {
    Act_Gun_KeyDown(0); //mg

  }


  public void button23_ClickDown(iGUIButton caller)
  {
    // Starts and shows an interstitial. When the app resumes, Check_Admob_Click decides whether
    // the mission continues.
    cdo_adv_work.Act_Start_InterAd();
    cdo_adv_work.Act_Show_InterAd();
  }



  //*****************************************************
  //@MethodName : Act_Brake_KeyDown
  //@Desc       : 

  private void Act_Brake_KeyDown()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    // Tank_AI reads g_b_Brake itself. The touch handler calls the key-down and key-up methods only
    // when the wanted state differs from this flag.
    if (g_scpt_PlayerAI) g_scpt_PlayerAI.g_b_Brake = true;

  }

  //*****************************************************
  //@MethodName : Act_Brake_KeyUp
  //@Desc       : 

  private void Act_Brake_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    if (g_scpt_PlayerAI) g_scpt_PlayerAI.g_b_Brake = false;

  }


  //*****************************************************
  //@MethodName : button8_ClickUp
  //@Desc       : button "button8" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button8_ClickUp(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button8_ClickDown
  //@Desc       : button "button8" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button8_ClickDown(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button9_ClickUp
  //@Desc       : button "button9" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button9_ClickUp(iGUIButton caller)
  {
    Act_Brake_KeyUp();
  }
  //*****************************************************
  //@MethodName : button9_ClickDown
  //@Desc       : button "button9" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button9_ClickDown(iGUIButton caller)
  {
    Act_Brake_KeyDown();
  }


  //*****************************************************
  //@MethodName : Act_Missile_KeyUp
  //@Desc       : 
  private void Act_Missile_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }


  }


  //*****************************************************
  //@MethodName : Act_Jet_Pitch
  //@Desc       : 
  private void Act_Jet_Pitch(float fValue)
  {



  }

  //*****************************************************
  //@MethodName : Act_Missile_KeyDown
  //@Desc       : 
  private void Act_Missile_KeyDown(int _Type, int _MisType)
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }
    if (!g_scpt_PlayerAI)
    {
      return;
    }
    // _MisType 1 long-range, 2 anti-missile; _Type 0 ground, 1 air: the rocket kinds 2 to 5 of weapon_detail.
    // The equipped launcher's flags (ground, long range, air, anti-missile) allow them as the garage does.
    XML_DB.clsCarData car = XML_DB.lis_CarData[g_nCarSel];
    // The launcher string holds four '_' separated flags: ground, long range, air and
    // anti-missile, in that order.
    string[] strL = XML_DB.Get_WeaponDetail_Content(0, 0, car.nWD_L_Launcher).Split('_');
    // For example, button26 passes _Type 0 and _MisType 1, which gives nKind 2, the long-range
    // ground rocket. Button25 gives 3, button28 gives 4 and button27 gives 5.
    int nKind = (_MisType == 1 ? 2 : 4) + _Type;
    bool bAllow = _MisType == 2 ? strL[3] == "1" : _Type == 1 ? strL[2] == "1" : (strL[0] == "1" || strL[1] == "1");
    int[] nSeq = { 0, 0, car.nWD_L_Rocket_LRKM_Ground, car.nWD_L_Rocket_LRKM_Sky, car.nWD_L_Rocket_AntiM_Ground, car.nWD_L_Rocket_AntiM_Sky };
    // The array holds copies of the stock values, so decrementing an element would not change the
    // fields. The switch below decrements the fields themselves.
    ObscuredInt[] nStock = { 0, 0, g_nRec_Item_Missile_LRCM_G, g_nRec_Item_Missile_LRCM_S, g_nRec_Item_Missile_AMM_G, g_nRec_Item_Missile_AMM_S };
    if (!bAllow || nStock[nKind] <= 0)
    {
      return;
    }
    // The rocket's attack and range.
    string[] strR = XML_DB.Get_WeaponDetail_Content(1, nKind, nSeq[nKind]).Split('_');
    // Arguments are attack, range, and true for a ground target. No stock is used if the tank does
    // not fire.
    if (!g_scpt_PlayerAI.Fire_Missile(int.Parse(strR[0]), int.Parse(strR[1]), _Type == 0))
    {
      return;
    }
    switch (nKind)
    {
      case 2: g_nRec_Item_Missile_LRCM_G--; break;
      case 3: g_nRec_Item_Missile_LRCM_S--; break;
      case 4: g_nRec_Item_Missile_AMM_G--; break;
      case 5: g_nRec_Item_Missile_AMM_S--; break;
    }
    // All four rocket buttons are refreshed, not just the one fired, so their labels always match
    // the fields.
    button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString();
    button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString();
    button28.label.text = g_nRec_Item_Missile_AMM_G.ToString();
    button27.label.text = g_nRec_Item_Missile_AMM_S.ToString();

  }

  //*****************************************************
  //@MethodName : button12_ClickUp
  //@Desc       : button "button12" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button12_ClickUp(iGUIButton caller)
  {
  }
  //*****************************************************
  //@MethodName : button12_ClickDown
  //@Desc       : button "button12" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button12_ClickDown(iGUIButton caller)
  {
  }

  //*****************************************************
  //@MethodName : Act_Mine_KeyUp
  //@Desc       : 
  private void Act_Mine_KeyUp()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }


  }

  //*****************************************************
  //@MethodName : Act_Mine_KeyDown
  //@Desc       : 
  private void Act_Mine_KeyDown()
  {
    if (g_nPopUpMenuStage == 1)
    {
      return;
    }




  }

  //*****************************************************
  //@MethodName : button13_ClickUp
  //@Desc       : button "button13" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button13_ClickUp(iGUIButton caller)
  {

  }
  //*****************************************************
  //@MethodName : button13_ClickDown
  //@Desc       : button "button13" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button13_ClickDown(iGUIButton caller)
  {
  }



  private void reStartGame()
  {
    g_n_Show_FB_Profile_Pic = 0;
    int nTmp;
    image34.setEnabled(false);
    // Labels are reset before the reload so the share and profile buttons show their idle text.
    button18.label.text = XML_Get_ITEM_Text("button18", 0);
    camfollow.CamFOV = 45.0f;
    camfollow.CamViewAngle = 10.0f;
    // Restores the camera view saved in g_nPrev_View_Type before leaving.
    XML_DB.g_lis_GV_I[11].nValue = g_nPrev_View_Type;

    image13.setEnabled(false);
    image14.setEnabled(false);
    CreateTraps.g_b_Allow = false;
    g_n_Facebook_Stage = 0;
    button16.label.text = XML_Get_ITEM_Text("button16", 0);
    // Battle scenes sit at build index scene ID + 2, so this reloads the current battle. Scene ID
    // 0 loads build index 2.
    nTmp = gDat_Battle.g_s_nSceneID + 2;
    Application.LoadLevel(nTmp);
  }

  private void UpdateSceneObject_Shader()
  {
    // Applies the detail setting in GV_I[55] to every Opt_Tree in the scene. Create_Cars calls
    // this for every mode, before its multiplayer check.
    Opt_Tree[] sceneScripts = FindObjectsOfType(typeof(Opt_Tree)) as Opt_Tree[];
    foreach (Opt_Tree script in sceneScripts)
    {
      script.ShaderUpdate((int)XML_DB.g_lis_GV_I[55].nValue);
    }
  }

  private void Create_Cars_Multi()
  {
    // Runs only in the multiplayer modes. Create_Cars handles the others, and InitPlaySet calls
    // both.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      return;
    }
    // Starts every match in view 0. AndroidControlling_T2 switches between 0 and 1.
    XML_DB.g_lis_GV_I[11].nValue = (ObscuredInt)0; //from camera view

    int i;
    string[] strArr;
    int nSceneID = gDat_Battle.g_s_nSceneID;
    int nCarID = 0;
    int nCarIdx = 0;
    string strPosKey = "none";

    //Refreash Status
    for (i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
    {
      // Members still at status 1 are promoted to 2 here, which marks them as playing. Every later
      // check in the match looks only at status 2.
      if (NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 1)
      {
        NetCoreWork.g_lis_RoomMemeber[i].nStatus = 2;
      }
    }
    // g_nTotalCar counts the playing members, which is also the number of gobjs_Car slots filled
    // below.
    g_nTotalCar = 0;
    for (i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
    {
      if (NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2)
      {
        g_nTotalCar++;
      }
    }


    if (nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count)
    {
      for (i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
      {
        if (NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2)
        {
          print(i + "  netcorework ");
          Vector3 vSpawnPos = new Vector3(0, 0, 0);
          Vector3 vSpawnRot = new Vector3(0, 0, 0);
          // Each member spawns at the object named "MultiPos_" plus its member index. The scan
          // visits every GameObject, and the last match wins. Without a match the tank spawns at
          // the origin, raised by 1 unit.
          strPosKey = "MultiPos_" + i.ToString();


          foreach (GameObject obj in FindObjectsOfType(typeof(GameObject)) as GameObject[])
          {
            if (obj.name == strPosKey)
            {
              vSpawnPos = obj.transform.position;
              vSpawnRot.y = obj.transform.eulerAngles.y;
            }
          }

          Quaternion xRotation = Quaternion.Euler(vSpawnRot);
          vSpawnPos.y += 1;

          // strEquip holds twelve '_' separated integers: car ID, then barrel, turret, armor,
          // engine, tracks, health, air bomb and tank bomb parts, then the health, air bomb and
          // tank bomb levels. Field 0 picks the prefab.
          strArr = NetCoreWork.g_lis_RoomMemeber[i].strEquip.Split('_');
          string strTemp = strArr[0];
          nCarID = int.Parse(strTemp);
          GameObject objCar = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarID].PreFabName, typeof(GameObject)) as GameObject;

          // gobjs_Car is filled densely by nCarIdx while i runs over member slots. A member's slot
          // and its gobjs_Car index can therefore differ when earlier members are skipped.
          gobjs_Car[nCarIdx] = Instantiate(objCar, vSpawnPos, xRotation) as GameObject;
          gobjs_Car[nCarIdx].name = gobjs_Car[nCarIdx].name + "ID" + i.ToString() + "_";
          NetCoreWork.g_lis_RoomMemeber[i].g_obj = gobjs_Car[nCarIdx];

          Tank_AI tankAi = gobjs_Car[nCarIdx].GetComponent<Tank_AI>();
          tankAi.g_n_NavCubeID = nCarIdx;
          tankAi.g_n_CreateID = nCarIdx;
          // Multiplayer tanks stay still until Opening_Show_Multi sets g_b_AllowRun after the
          // host's countdown.
          tankAi.g_b_AllowRun = false;
          NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2 = tankAi;
          tankAi.g_str_DriverName = NetCoreWork.g_lis_RoomMemeber[i].strName;
          // The local player's tank is found by the member's UID containing this device's player
          // ID. It keeps the real mode, while other members' tanks run with mode 15.
          if (NetCoreWork.g_lis_RoomMemeber[i].strUID.Contains(NetCoreWork.g_str_PlayerID))
          {
            tankAi.g_bPLayerControl = true;
            progressBar1.value = progressBar1.max;
            tankAi.g_nGameMode = (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue;
          }
          else
          {
            tankAi.g_bPLayerControl = false;
            tankAi.g_nGameMode = 15;
          }



          tankAi.g_nArmorDefend = XML_DB.g_lis_Car[nCarID].nArmor;
          tankAi.g_nArmorMax = XML_DB.g_lis_Car[nCarID].nArmor;

          strTemp = strArr[1];
          tankAi.g_n_CS0_Barrel = int.Parse(strTemp);
          strTemp = strArr[2];
          tankAi.g_n_CS1_Turret = int.Parse(strTemp);
          strTemp = strArr[3];
          tankAi.g_n_CS2_Armor = int.Parse(strTemp);
          strTemp = strArr[4];
          tankAi.g_n_CS3_Engine = int.Parse(strTemp);
          strTemp = strArr[5];
          tankAi.g_n_CS4_Tracks = int.Parse(strTemp);
          strTemp = strArr[6];
          tankAi.g_n_CS5_health = int.Parse(strTemp);
          strTemp = strArr[7];
          tankAi.g_n_CS6_airbomb = int.Parse(strTemp);
          strTemp = strArr[8];
          tankAi.g_n_CS7_tankbomb = int.Parse(strTemp);

          strTemp = strArr[9];
          tankAi.g_n_Health_Lv = int.Parse(strTemp);
          strTemp = strArr[10];
          tankAi.g_n_AirBomb_Lv = int.Parse(strTemp);
          strTemp = strArr[11];
          tankAi.g_n_TankBomb_Lv = int.Parse(strTemp);

          // Must follow the part levels above, since it reads them to build the tank's working
          // stats.
          tankAi.Update_Inside_Property();

          if (NetCoreWork.g_lis_RoomMemeber[i].strUID.Contains(NetCoreWork.g_str_PlayerID))
          {
            g_scpt_PlayerAI = tankAi;
            tankAi.g_bPLayerControl = true;
            // The camera follows only the local player's tank.
            camfollow f = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
            f.target = gobjs_Car[nCarIdx].transform;
            tankAi.g_bPLayerControl = true;
            tankAi.g_nPlayerControlType = 1;
            progressBar1.value = progressBar1.max;
          }
          else
          {
            tankAi.g_bPLayerControl = false;
          }

          nCarIdx++;
        }

      }
    }

    g_nBattleStage = 1;
  }


  //*****************************************************
  //@MethodName : Create_Cars
  //@Desc       : 
  //@Parm       : 
  private void Create_Cars()
  {
    // Runs for every mode, before the multiplayer return below.
    UpdateSceneObject_Shader();

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      return;
    }

    XML_DB.g_lis_GV_I[11].nValue = (ObscuredInt)0; //from camera view

    GameObject carObj;
    int i;
    int nSceneID = gDat_Battle.g_s_nSceneID;

    // Tank counts: mode 2 one tank, mode 3 two tanks, auto run two tanks, mode 1 the scene's
    // nKillTank enemies plus the player. Any other mode keeps the current g_nTotalCar, which
    // starts at 6.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 2)
    {
      g_nTotalCar = 1;
    }
    else if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 3)
    {
      g_nTotalCar = 2;
    }

    if (g_b_AutoRun == true)
    {
      g_nTotalCar = 2;
    }

    //enermy
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 1) //detroy tank
    {
      // For example, nKillTank 4 gives 5 tanks: the player in slot 0 and enemies in slots 1 to 4.
      g_nTotalCar = (int)XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].nKillTank +1;
    }




    if (nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count)
    {
      for (i = 0; i < g_nTotalCar; i++)
      {
        // Spawn points are objects tagged "Pos" plus the slot index. Without one the tank spawns
        // at the origin, raised by 1 unit.
        carObj = GameObject.FindWithTag("Pos" + i.ToString());

        Vector3 pos = new Vector3(0, 0, 0);
        Vector3 rotate = new Vector3(0, 0, 0);
        carObj = GameObject.FindWithTag("Pos" + i.ToString());
        if (carObj)
        {
          pos = carObj.transform.position;
          rotate.y = carObj.transform.eulerAngles.y;
        }
        Quaternion xRotation = Quaternion.Euler(rotate);
        pos.y += 1;
        int nCarId;
        if (i == 0)
        {
          nCarId = g_nCarSel;
        }
        else
        {
          // Enemies pick a random car. Random.Range with int arguments returns 0 to Count - 1, so
          // the index stays inside g_lis_Car.
          nCarId = Mathf.FloorToInt(UnityEngine.Random.Range(0, XML_DB.g_lis_Car.Count));
          if (nCarId >= XML_DB.g_lis_Car.Count)
          {
            nCarId = XML_DB.g_lis_Car.Count - 1;
          }
        }
        GameObject objCar = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarId].PreFabName, typeof(GameObject)) as GameObject;


        gobjs_Car[i] = Instantiate(objCar, pos, xRotation) as GameObject;
        gobjs_Car[i].name = gobjs_Car[i].name + "_ID" + i.ToString() + "_";

        if (i == 0)
        {
          gobjs_Car[i].name += "Player";
        }

        Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
        tankAi.g_n_NavCubeID = i;
        tankAi.g_n_CreateID = i;
        tankAi.g_b_AllowRun = true;

        if (i == 0)
        {

          tankAi.g_bPLayerControl = true;
          tankAi.g_nPlayerControlType = 1;
          progressBar1.value = progressBar1.max;

          g_scpt_PlayerAI = tankAi;

          // The player's part levels come from the saved car, and the consumables come from
          // GV_I[70] to GV_I[72]. Result_Mode writes those back after each check.
          tankAi.g_n_CS0_Barrel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel;
          tankAi.g_n_CS1_Turret = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret;
          tankAi.g_n_CS2_Armor = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor;
          tankAi.g_n_CS3_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine;
          tankAi.g_n_CS4_Tracks = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks;
          tankAi.g_n_CS5_health = (int)XML_DB.g_lis_GV_I[70].nValue;
          tankAi.g_n_CS6_airbomb = (int)XML_DB.g_lis_GV_I[71].nValue;
          tankAi.g_n_CS7_tankbomb = (int)XML_DB.g_lis_GV_I[72].nValue;

          tankAi.g_n_Health_Lv = (int)XML_DB.g_lis_GV_I[73].nValue;
          tankAi.g_n_AirBomb_Lv = (int)XML_DB.g_lis_GV_I[74].nValue;
          tankAi.g_n_TankBomb_Lv = (int)XML_DB.g_lis_GV_I[75].nValue;

        }
        else
        {
          int nTL = 0;
          int nTT = 0;
          // Each enemy part level is random in 0..nTT - 1, with nTT capped at scene ID + 1. For
          // example, scene ID 2 with 5 barrel levels gives nTT 3, so levels 0 to 2.
          nTT = XML_DB.Get_Max_CarDetail_Parts(1);
          if (nTT > gDat_Battle.g_s_nSceneID + 1) nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS0_Barrel = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          nTT = XML_DB.Get_Max_CarDetail_Parts(2);
          if (nTT > gDat_Battle.g_s_nSceneID + 1) nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS1_Turret = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          nTT = XML_DB.Get_Max_CarDetail_Parts(3);
          if (nTT > gDat_Battle.g_s_nSceneID + 1) nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS2_Armor = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          nTT = XML_DB.Get_Max_CarDetail_Parts(4);
          if (nTT > gDat_Battle.g_s_nSceneID + 1) nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS3_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          nTT = XML_DB.Get_Max_CarDetail_Parts(5);
          if (nTT > gDat_Battle.g_s_nSceneID + 1) nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS4_Tracks = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));

          tankAi.g_bPLayerControl = false;
          tankAi.g_nPlayerControlType = 0;

          nTL = 1;
          // Enemy consumables are random in 1..scene ID. At scene ID 0 the range is (1, 1), which
          // Unity returns as 1.
          nTT = gDat_Battle.g_s_nSceneID + 1;
          tankAi.g_n_CS5_health = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          tankAi.g_n_CS6_airbomb = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));
          tankAi.g_n_CS7_tankbomb = Mathf.FloorToInt(UnityEngine.Random.Range(nTL, nTT));

          nTL = 0;
          nTT = XML_DB.Get_ItemTNK_Max(0);
          // Enemy item levels are all fixed at 0. The maxima read above do not change the result.
          tankAi.g_n_Health_Lv = 0;
          nTL = 0;
          nTT = XML_DB.Get_ItemTNK_Max(1);
          tankAi.g_n_AirBomb_Lv = 0;
          nTL = 0;
          nTT = XML_DB.Get_ItemTNK_Max(2);
          tankAi.g_n_TankBomb_Lv = 0;


        }
        // Must run after all part fields are set, as in Create_Cars_Multi.
        tankAi.Update_Inside_Property();


        // This is set on every pass, always to slot 0, so the camera ends on the player's tank.
        camfollow f = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
        f.target = gobjs_Car[0].transform;


      }
    }
    Check_Missile_Trigger_allow();
    // Fighting begins: result checks and input act once the stage is 1.
    g_nBattleStage = 1;
  }



  private void Add_LabBtn_To_Bank()
  {
    // Only the widgets added here take text and font size from the language file in
    // Update_Direct_*_Change. Widgets left out keep their layout text, or get text set in code.
    g_lis_igui_lbl.Add(label1);
    g_lis_igui_lbl.Add(label2);
    g_lis_igui_lbl.Add(label3);

    g_lis_igui_lbl.Add(label4);

    g_lis_igui_lbl.Add(label5);
    g_lis_igui_lbl.Add(label6);
    g_lis_igui_lbl.Add(label7);
    g_lis_igui_lbl.Add(label8);

    g_lis_igui_lbl.Add(label9);

    g_lis_igui_lbl.Add(label10);
    g_lis_igui_lbl.Add(label11);

    g_lis_igui_lbl.Add(label12);
    g_lis_igui_lbl.Add(label13);
    g_lis_igui_lbl.Add(label14);
    g_lis_igui_lbl.Add(label15);
    g_lis_igui_lbl.Add(label19);
    g_lis_igui_lbl.Add(label20);
    g_lis_igui_lbl.Add(label21);
    g_lis_igui_lbl.Add(label22);
    g_lis_igui_lbl.Add(label23);
    g_lis_igui_lbl.Add(label24);
    g_lis_igui_lbl.Add(label25);
    g_lis_igui_lbl.Add(label26);
    g_lis_igui_lbl.Add(label27);


    g_lis_igui_lbl.Add(label29);
    g_lis_igui_lbl.Add(label30);
    g_lis_igui_lbl.Add(label31);
    g_lis_igui_lbl.Add(label32);

    g_lis_igui_lbl.Add(label51);
    g_lis_igui_lbl.Add(label52);
    g_lis_igui_lbl.Add(label53);
    g_lis_igui_lbl.Add(label54);
    g_lis_igui_lbl.Add(label55);
    g_lis_igui_lbl.Add(label56);
    g_lis_igui_lbl.Add(label57);
    g_lis_igui_lbl.Add(label58);
    g_lis_igui_lbl.Add(label59);
    g_lis_igui_lbl.Add(label60);
    g_lis_igui_lbl.Add(label61);
    g_lis_igui_lbl.Add(label62);
    g_lis_igui_lbl.Add(label63);



    g_lis_igui_lbl.Add(label65);
    g_lis_igui_lbl.Add(label66);
    g_lis_igui_lbl.Add(label67);
    g_lis_igui_lbl.Add(label68);
    g_lis_igui_lbl.Add(label69);


    g_lis_igui_btn.Add(button1);
    g_lis_igui_btn.Add(button2);
    g_lis_igui_btn.Add(button3);
    g_lis_igui_btn.Add(button4);
    g_lis_igui_btn.Add(button5);
    g_lis_igui_btn.Add(button6);
    g_lis_igui_btn.Add(button7);
    g_lis_igui_btn.Add(button8);
    g_lis_igui_btn.Add(button9);
    g_lis_igui_btn.Add(button10);
    g_lis_igui_btn.Add(button11);
    g_lis_igui_btn.Add(button12);
    g_lis_igui_btn.Add(button13);
    g_lis_igui_btn.Add(button14);
    g_lis_igui_btn.Add(button15);

    g_lis_igui_btn.Add(button16);
    g_lis_igui_btn.Add(button17);
    g_lis_igui_btn.Add(button18);
    g_lis_igui_btn.Add(button19);
    g_lis_igui_btn.Add(button20);
    g_lis_igui_btn.Add(button21);
    g_lis_igui_btn.Add(button22);



    g_lis_igui_btn.Add(button29);
    g_lis_igui_btn.Add(button30);
    g_lis_igui_btn.Add(button31);



  }

  //*****************************************************
  //@MethodName : InitG
  //@Desc       : 
  //@Parm       : 
  private void InitG()
  {
    // Reads the saved car index. Create_Cars later uses it for the player's prefab.
    g_nCarSel = (int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue;

    // Copies the saved stocks into the in-scene fields. Save_Weapon copies them back before any
    // scene change.
    g_nRec_Item_Mine = XML_DB.g_lis_GV_I[4].nValue;
    g_nRec_Item_Gun_S = XML_DB.g_lis_GV_I[10].nValue;
    g_nRec_Item_Missile_SRAM_S = XML_DB.g_lis_GV_I[5].nValue;
    g_nRec_Item_Missile_LRCM_G = XML_DB.g_lis_GV_I[6].nValue;
    g_nRec_Item_Missile_LRCM_S = XML_DB.g_lis_GV_I[7].nValue;
    g_nRec_Item_Missile_AMM_G = XML_DB.g_lis_GV_I[8].nValue;
    g_nRec_Item_Missile_AMM_S = XML_DB.g_lis_GV_I[9].nValue;

    g_nAntiSlipOut = (int)XML_DB.g_lis_GV_I[34].nValue;

    // The objective panel (image21, label1, label2) is shown only below mode 10. ObjectiveShow
    // fades it out after the opening.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue < 10)
    {
      image21.setEnabled(true);
      label1.setEnabled(true);
      label2.setEnabled(true);
    }
    else {
      image21.setEnabled(false);
      label1.setEnabled(false);
      label2.setEnabled(false);
    }



    // Seven tank slots. Create_Cars can fill at most this many.
    gobjs_Car = new GameObject[7];

    button11.label.text = XML_DB.g_lis_GV_I[1].nValue.ToString();
    button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString();
    button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString();
    button28.label.text = g_nRec_Item_Missile_AMM_G.ToString();
    button27.label.text = g_nRec_Item_Missile_AMM_S.ToString();

    // The language list must be loaded before the two calls below, since they read g_lis_Lang.
    Language_Update();

    Update_Direct_Button_Change();
    Update_Direct_Label_Change();
    switch ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue) //Check Others Theme
    {
      case 1: //detyoy tank
        break;
      case 2: //rac 5K
      case 3: //rac 10K
        break;
      case 15:
      case 20:
      case 25:
        // Restart is not available in multiplayer.
        button4.setEnabled(false);
        button14.setEnabled(false);
        break;
    }


    g_n_Facebook_Stage = 0;
    button16.label.text = XML_Get_ITEM_Text("button16", 0);
    button18.label.text = XML_Get_ITEM_Text("button18", 0);
    button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
    button22.label.text = XML_Get_ITEM_Text("button22", g_nSet_Accelero_Axis_Swap);


    // The play count in GV_I[53] goes up on every scene entry, restarts included.
    XML_DB.g_lis_GV_I[53].nValue++;//Add Play Count

    // Multiplayer holds the opening until the host sends the countdown, as described at
    // g_nBattleStartCountDownStage.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      g_nBattleStartCountDownStage = 20;
    }



    // The scene number is shown 1-based.
    label62.label.text = XML_Get_ITEM_Text("label62", 0) + " : " + (gDat_Battle.g_s_nSceneID + 1).ToString();
    label62.setEnabled(true);

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      label62.label.text = "Map : " + (gDat_Battle.g_s_nSceneID + 1).ToString();
    }



    if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
    {
      bgmMusic.Play();
      bgmMusic.loop = true;
    }

    int nIdx = gDat_Battle.g_s_nSceneID;
    if (nIdx >= 0 && nIdx < XML_DB.g_lis_Scene.Count)
    {
      // Battle length comes from the scene. label1 appends the number of tanks to destroy.
      g_f_BattleTime = XML_DB.g_lis_Scene[nIdx].MTime;
      label1.label.text = XML_Get_ITEM_Text("label1", 0) + "\n [ " + XML_DB.g_lis_Scene[nIdx].nKillTank.ToString() + " ] ";

    }

  }






  //*****************************************************
  //@MethodName : Start
  //@Desc       : Initial GUI setup, runs before InitG
  //@Parm       : 
  private void Start()
  {
    // -1 means no network countdown yet. Opening_Show_Multi waits for the value 5.
    NetCoreWork.g_n_CountDown = -1;
    cdo_fb_work.g_n_loginFail = 0;

    tex_ScreenCapture = new Texture2D(Screen.width, Screen.height);
    if (XML_DB.g_b_Hide_Game_FB == true)
    {
      button16.setEnabled(false);
      button18.setEnabled(false);
    }
    if (XML_DB.g_b_Hide_Game_IAP == true)
    {
      button29.setEnabled(false);
    }


    // The lists must exist before Add_LabBtn_To_Bank fills them. Unity runs Start before the first
    // Update, so they are ready before InitG.
    g_lis_igui_lbl = new List<iGUILabel>();
    g_lis_igui_btn = new List<iGUIButton>();
    Add_LabBtn_To_Bank();


    // Only the HUD (container1) and the opening panel (container4) start visible. Update keeps
    // timeScale at 1 while container4 is shown.
    container1.setEnabled(true);
    container2.setEnabled(false);
    container3.setEnabled(false);
    container4.setEnabled(true);
    container5.setEnabled(false);

    container6.setEnabled(false);

    container7.setEnabled(false);
    container8.setEnabled(false);

    container9.setEnabled(false);

    g_f_Open_FadeOutRate = 2.0f;




    g_lis_Lang = new List<clsLang>();

    root1.dynamicFontResizing = true;



    image13.setEnabled(false);
    image14.setEnabled(false);


    g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
    // Exactly six entries, matching image60 to image65.
    for (int i = 0; i < 6; i++)
    {
      clsGGSGUIItems xTmpGUI = new clsGGSGUIItems();
      g_lis_GGSGUIItems.Add(xTmpGUI);
    }
    g_lis_GGSGUIItems[0].img_Pic = image60;
    g_lis_GGSGUIItems[1].img_Pic = image61;
    g_lis_GGSGUIItems[2].img_Pic = image62;
    g_lis_GGSGUIItems[3].img_Pic = image63;
    g_lis_GGSGUIItems[4].img_Pic = image64;
    g_lis_GGSGUIItems[5].img_Pic = image65;
    for (int i = 0; i < g_lis_GGSGUIItems.Count; i++)
    {
      g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
    }


    g_lis_ResultGUIItems = new List<clsResultGUIItems>();
    // Six result rows, each cleared and hidden until used.
    for (int i = 0; i < 6; i++)
    {
      clsResultGUIItems xTmpGUI2 = new clsResultGUIItems();
      g_lis_ResultGUIItems.Add(xTmpGUI2);
    }
    g_lis_ResultGUIItems[0].img_Pic = image67;
    g_lis_ResultGUIItems[1].img_Pic = image68;
    g_lis_ResultGUIItems[2].img_Pic = image69;
    g_lis_ResultGUIItems[3].img_Pic = image70;
    g_lis_ResultGUIItems[4].img_Pic = image71;
    g_lis_ResultGUIItems[5].img_Pic = image72;

    g_lis_ResultGUIItems[0].lblName = label39;
    g_lis_ResultGUIItems[1].lblName = label40;
    g_lis_ResultGUIItems[2].lblName = label41;
    g_lis_ResultGUIItems[3].lblName = label42;
    g_lis_ResultGUIItems[4].lblName = label43;
    g_lis_ResultGUIItems[5].lblName = label44;

    g_lis_ResultGUIItems[0].lblScore = label45;
    g_lis_ResultGUIItems[1].lblScore = label46;
    g_lis_ResultGUIItems[2].lblScore = label47;
    g_lis_ResultGUIItems[3].lblScore = label48;
    g_lis_ResultGUIItems[4].lblScore = label49;
    g_lis_ResultGUIItems[5].lblScore = label50;
    for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
    {
      g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
      g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
      g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
    }




    image29.setEnabled(false);
    button12.setEnabled(false);
    button13.setEnabled(false);
    button29.setEnabled(false);
    button31.setEnabled(false);

    label29.setEnabled(false);

    label5.setEnabled(false);
    button23.setEnabled(false);
  }
  //*****************************************************
  //@MethodName : Meter_update
  //@Desc       : Meter update
  //@Parm       : 
  private void Meter_update()
  {
  }

  //*****************************************************
  //@MethodName : MapPos_update
  //@Desc       : Map position update
  //@Parm       : 
  private void MapPos_update()
  {


    Rect tmpRect;

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue > 10)
    {
      return;
    }
    float fX, fY;

    Vector2 v2Pos = new Vector2();
    tmpRect = image15.getAbsoluteRect();
    for (int i = 0; i < g_nTotalCar; i++)
    {
      switch (i)
      {
        case 0:
          tmpRect = image15.getAbsoluteRect();
          if (!gobjs_Car[i]) image15.setEnabled(false);

          break;
        case 1:
          tmpRect = image16.getAbsoluteRect();
          if (!gobjs_Car[i]) image16.setEnabled(false);
          break;
        case 2:
          tmpRect = image17.getAbsoluteRect();
          if (!gobjs_Car[i]) image17.setEnabled(false);
          break;
        case 3:
          tmpRect = image18.getAbsoluteRect();
          if (!gobjs_Car[i]) image18.setEnabled(false);
          break;
        case 4:
          tmpRect = image19.getAbsoluteRect();
          if (!gobjs_Car[i]) image19.setEnabled(false);
          break;
        case 5:
          tmpRect = image20.getAbsoluteRect();
          if (!gobjs_Car[i]) image20.setEnabled(false);
          break;
      }

      if (gobjs_Car[i])
      {
        fX = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
        fY = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;

        tmpRect.x = fX;
        tmpRect.y = fY;

        v2Pos.x = -tmpRect.x + g_fMap_Mid_X - tmpRect.width / 2.0f;
        v2Pos.y = (tmpRect.y) + g_fMap_Mid_Y - tmpRect.height / 2.0f;


        switch (i)
        {
          case 0:
            image15.setPosition(v2Pos);
            if (g_scpt_PlayerAI)
            {
              if (g_scpt_PlayerAI.g_obj_Turret)
              {
                image15.setRotation(180.0f + g_scpt_PlayerAI.g_obj_Turret.transform.eulerAngles.y);

              }

            }
            break;
          case 1: image16.setPosition(v2Pos); break;
          case 2: image17.setPosition(v2Pos); break;
          case 3: image18.setPosition(v2Pos); break;
          case 4: image19.setPosition(v2Pos); break;
          case 5: image20.setPosition(v2Pos); break;
          case 6: image21.setPosition(v2Pos); break;
        }

      }
    }

  }

  private void MapPos_update_Multi()
  {
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      return;
    }

    Rect tmpRect;
    float fX, fY;
    Vector2 v2Pos = new Vector2();
    tmpRect = image15.getAbsoluteRect();
    for (int z = 0; z < NetCoreWork.g_lis_RoomMemeber.Count; z++)
    {
      if (NetCoreWork.g_lis_RoomMemeber[z].bUse && NetCoreWork.g_lis_RoomMemeber[z].nStatus == 2)
      {
        switch (z)
        {
          case 0:
            tmpRect = image15.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image15.setEnabled(false);
            break;
          case 1:
            tmpRect = image16.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image16.setEnabled(false);
            break;
          case 2:
            tmpRect = image17.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image17.setEnabled(false);
            break;
          case 3:
            tmpRect = image18.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image18.setEnabled(false);
            break;
          case 4:
            tmpRect = image19.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image19.setEnabled(false);
            break;
          case 5:
            tmpRect = image20.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[z].g_obj) image20.setEnabled(false);
            break;
        }
      }
    }

    for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
    {
      if (NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].g_obj && NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2 && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2)
      {
        switch (i)
        {
          case 0:
            tmpRect = image15.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image15.setEnabled(false);

            break;
          case 1:
            tmpRect = image16.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image16.setEnabled(false);
            break;
          case 2:
            tmpRect = image17.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image17.setEnabled(false);
            break;
          case 3:
            tmpRect = image18.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image18.setEnabled(false);
            break;
          case 4:
            tmpRect = image19.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image19.setEnabled(false);
            break;
          case 5:
            tmpRect = image20.getAbsoluteRect();
            if (!NetCoreWork.g_lis_RoomMemeber[i].g_obj) image20.setEnabled(false);
            break;
        }


        fX = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.x * g_fMap_Mid_X_Ratio;
        fY = NetCoreWork.g_lis_RoomMemeber[i].g_obj.transform.position.z * g_fMap_Mid_Y_Ratio;

        tmpRect.x = fX;
        tmpRect.y = fY;

        v2Pos.x = -tmpRect.x + g_fMap_Mid_X - tmpRect.width / 2.0f;
        v2Pos.y = (tmpRect.y) + g_fMap_Mid_Y - tmpRect.height / 2.0f;


        if (i == NetCoreWork.g_n_ChatRoomSeqID)
        {
          if (NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2)
          {
            if (NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret)
            {
              switch (i)
              {
                case 0:
                  image15.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;
                case 1:
                  image16.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;
                case 2:
                  image17.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;
                case 3:
                  image18.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;
                case 4:
                  image19.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;
                case 5:
                  image20.setRotation(180.0f + NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_obj_Turret.transform.eulerAngles.y);
                  break;

                case 6:
                  break;
              }

            }
          }
        }
        switch (i)
        {
          case 0:
            image15.setPosition(v2Pos);
            break;
          case 1: image16.setPosition(v2Pos); break;
          case 2: image17.setPosition(v2Pos); break;
          case 3: image18.setPosition(v2Pos); break;
          case 4: image19.setPosition(v2Pos); break;
          case 5: image20.setPosition(v2Pos); break;

          case 6:
            break;
        }

      }
    }

  }
  //*****************************************************
  //@MethodName : Sim_Keyboard
  //@Desc       : Simulate keyboard movement
  //@Parm       : 
  private void Sim_Keyboard()
  {
  }

  private void Monitor_CPU_Car_Speed(int _PlayerRank)
  {
  }


  //******
  private void Check_FB_Share()
  {
    // The whole share flow is skipped in builds with Facebook hidden.
    if (XML_DB.g_b_Hide_Game_FB)
    {
      return;
    }


    #region "FB CaptureScreen"
    // Because Update calls this only every 30th frame, each timer here gains one frame's deltaTime
    // per call.
    if (g_n_Start_Screen_Capture == 999)
    {
      g_f_WaitTimeShowPreview += Time.deltaTime;
      if (g_f_WaitTimeShowPreview > 0.05f)
      {
        g_f_WaitTimeShowPreview = 0.0f;
        g_n_Start_Screen_Capture = 10;
        label23.setEnabled(true);
      }
    }
    // Step 1 only advances to 2, giving one pass before the capture. Step 2 then disables label23,
    // so the label is not in the screenshot.
    if (g_n_Start_Screen_Capture == 1)
    {
      g_n_Start_Screen_Capture = 2;
    }
    else if (g_n_Start_Screen_Capture == 2)
    {
      label23.label.text = XML_Get_ITEM_Text("label23", 1);
      label23.setOpacity(1);
      label23.setEnabled(false);
      Application.CaptureScreenshot(screenshotFilename);
      g_n_Start_Screen_Capture = 999;




    }

    int nTmpWaitPercentage;
    if (g_n_Start_Screen_Capture == 10)
    {
      // Progress in percent over the 0.2 threshold. For example, 0.1 of accumulated time shows 50
      // %.
      nTmpWaitPercentage = (int)((g_f_CapturingTime * 100.0f) / (0.2f));
      label23.label.text = XML_Get_ITEM_Text("label23", 1) + " ( " + nTmpWaitPercentage + " %)";
      g_f_CapturingTime += Time.deltaTime;
      if (g_f_CapturingTime > 0.2f)
      {
        g_f_CapturingTime = 0.0f;
        g_n_Start_Screen_Capture = 0;
        // Capture is done: the result screen's animation counts 30 frames, then loads the file as
        // a preview.
        g_n_Facebook_Stage = 1;
        g_nScreenCapture_TimeCount = 0;

      }
    }
    #endregion
    #region "FB Post"
    // While posting, button16 shows its waiting text with 0 to 5 trailing dots cycling from
    // g_nWaitDot. A login failure replaces the text and makes the button active again.
    if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepost != 1 && cdo_fb_work.g_n_imagepostfail != 10)
    {
      g_nWaitDot++;
      int nWaitDot = g_nWaitDot % 6;
      button16.label.text = XML_Get_ITEM_Text("button16", 6);
      for (int i = 0; i < nWaitDot; i++)
      {
        button16.label.text += ".";
      }
      if (cdo_fb_work.g_n_loginFail == 1)
      {
        button16.label.text = XML_Get_ITEM_Text("button16", 8);
        button16.passive = false;
      }
    }

    if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepostfail == 10)
    {
      g_nWaitDot++;
      int nWaitDot = g_nWaitDot % 6;
      button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " ) ";
      for (int i = 0; i < nWaitDot; i++)
      {
        button16.label.text += ".";
      }
    }

    // A failed post (flag 1) is retried once per failure report. Setting the flag to 10 first
    // blocks a second retry until the post code reports again.
    if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepostfail == 1)
    {
      cdo_fb_work.g_n_imagepostfail = 10;
      Publish_Image_On_Facebook();
      g_n_FB_Fail_Post_Count++;
      button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )";
    }

    // Success: the share counters in GV_I are raised by one each and saved. Then the fade-in of
    // the done message begins.
    if (g_nFB_Share_Status == 1 && cdo_fb_work.g_n_imagepost == 1)
    {
      button16.passive = true;
      button16.setEnabled(false);
      button18.setEnabled(false);
      g_n_FB_Fail_Post_Count = 0;
      g_nFB_Share_Status = 2;
      cdo_fb_work.g_n_imagepost = 2;
      g_n_Start_Screen_Capture = 0;

      XML_DB.g_lis_GV_I[(int)GV_I.FBSum].nValue++;
      XML_DB.g_lis_GV_I[23].nValue++;
      XML_DB.g_lis_GV_I[28].nValue++;
      XML_DB.g_lis_GV_I[47].nValue++;


      XML_DB.GV_Save();
      g_f_FB_ShareDone_Opacity = 0.0f;
      label23.setOpacity(0.0f);
      label23.setEnabled(true);




    }
    else if (g_nFB_Share_Status == 2)
    {
      g_f_FB_ShareDone_Opacity += 0.1f;
      if (g_f_FB_ShareDone_Opacity < 1.0f)
      {
        label23.setOpacity(g_f_FB_ShareDone_Opacity);
      }
      else
      {
        label23.setOpacity(1);
      }

      button16.setEnabled(false);
      button18.setEnabled(false);
      // Button text counts down from 20 to 0 as the value rises to 2.0. For example, 0.5 shows
      // (15).
      nTmpWaitPercentage = (int)((2.0f - g_f_FB_ShareDone_Opacity) * 10);
      button16.label.text = XML_Get_ITEM_Text("button16", 0) + "(" + nTmpWaitPercentage + ")";
      if (g_f_FB_ShareDone_Opacity > 2.0f)
      {
        g_nFB_Share_Status = 3;
        label23.setOpacity(0.0f);
        label23.setEnabled(false);
        button16.passive = false;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
      }
    }
    #endregion

  }

  private void Editor_Input()
  {
  }

  private void InitPlaySet()
  {
    // Runs once per scene load, from Update, after InitG.
    if (g_bInitPlay)
    {
      g_bInitPlay = false;
      // Both are called, and each returns at once outside its own modes.
      Create_Cars();
      Create_Cars_Multi();

      // Must follow the spawning, since it reads g_nTotalCar for marker visibility.
      Update_Image_PosMap();

      string[] StrArr;
      int nIdx = gDat_Battle.g_s_nSceneID;

      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 2) //Rac 5K
      {

        // The prize string is "distance_award". For example, "5000_300" sets a 5000 m target with
        // an award of 300.
        StrArr = XML_DB.g_lis_Scene[nIdx].PrizeType1.Split('_');
        g_nTg_Dist = int.Parse(StrArr[0]);
        g_nTg_Award = int.Parse(StrArr[1]);

      }
      else if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 3) //Rac 10K
      {
        StrArr = XML_DB.g_lis_Scene[nIdx].PrizeType2.Split('_');
        g_nTg_Dist = int.Parse(StrArr[0]);
        g_nTg_Award = int.Parse(StrArr[1]);
      }
      // The race time in Running_diff_mode is measured from here.
      g_f_RunStart = Time.time;
      g_nBattleStart = 1;
    }
  }
  //*****************************************************
  //@MethodName : Arrow_Anim
  //@Desc       : 
  //@Parm       : 
  private void Arrow_Anim()
  {

  }

  //*****************************************************
  //@MethodName : AndroidSpecKey
  //@Desc       : 
  //@Parm       : 
  private void AndroidSpecKey()
  {
  }

  //*****************************************************
  //@MethodName : ResultMenu_Anim_Capture
  //@Desc       : 
  //@Parm       : 
  private void ResultMenu_Anim_Capture()
  {
    // Runs every frame while the result screen is shown, not only every 30th.
    if (container2.enabled == true)
    {
      // Images grow from 0.2 to 1.0 over 16 frames, hold at 1.0 for 30 frames while the value
      // climbs to 2.5, then restart.
      g_f_Anim_Scale += 0.05f;
      if (g_f_Anim_Scale > 2.5f)
      {
        g_f_Anim_Scale = 0.2f;
      }
      if (g_f_Anim_Scale < 1.0f)
      {
        image27.setScale(g_f_Anim_Scale);
      }
      else
      {
        image27.setScale(1.0f);
      }
      if (g_f_Anim_Scale < 1.0f)
      {
        image22.setScale(g_f_Anim_Scale);
      }
      else
      {
        image22.setScale(1.0f);
      }

      //CaptureScreen request
      if (g_n_Start_Screen_Capture > 0)
      {
        // The image stays at full size while a capture is in progress.
        image27.setScale(1.0f);
      }

      g_nScreenCapture_TimeCount++;

      // g_nScreenCapture_TimeCount was reset to 0 when the capture finished, so the label shows 10
      // frames later. The preview loads after 30 frames.
      if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 10)
      {
        label23.setOpacity(1);
        label23.setEnabled(true);
      }

      if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 30)
      {
        label23.setOpacity(0.0f);
        label23.setEnabled(false);
        g_n_Facebook_Stage = 2;
        button16.passive = false;

        string ss = Application.persistentDataPath + "/" + screenshotFilename;
        // Reads the file CaptureScreenshot wrote, using the same persistentDataPath name that
        // Publish_Image_On_Facebook uses.
        byte[] bytes = File.ReadAllBytes(ss);
        Texture2D tex = new Texture2D(4, 4);
        tex.LoadImage(bytes);
        image33.image = tex;
        image33.setEnabled(true);

        // Button16 now posts the previewed image on its next press, because g_n_Facebook_Stage is
        // no longer 0.
        g_n_Facebook_logon_status = 1;
        button16.label.text = XML_Get_ITEM_Text("button16", 5);
      }
    }
  }


  //*****************************************************
  //@MethodName : Check_Missile_Trigger_allow
  //@Desc       : 
  //@Parm       : 
  private void Check_Missile_Trigger_allow()
  {

  }

  private void CountDown()
  {

  }

  private void CountDown_TimeBlock()
  {

  }

  //******
  private void SpeedUP_Menu_Effect()
  {


  }

  //*****************************************************
  //@MethodName : Racing_Menu_Info
  //@Desc       : 
  //@Parm       : 
  private void Racing_Menu_Info()
  {
    // Race modes: counts the distance the player's tank has covered and shows it against the target.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 2 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 3) return;
    // Outside the fight the sample chain is broken, so no distance is added across a pause in
    // sampling.
    if (g_nBattleStage != 1 || !g_scpt_PlayerAI)
    {
      g_b_RunCount = false;
      return;
    }
    Vector3 v3Pos = g_scpt_PlayerAI.transform.position;
    // For example, a move of (3, 0, 4) since the last sample adds 5 m. Samples are taken every 30
    // frames, so curves between samples count as straight lines.
    if (g_b_RunCount) g_f_RunDist += (v3Pos - g_v3_RunLastPos).magnitude;
    g_b_RunCount = true;
    g_v3_RunLastPos = v3Pos;
    // The distance is shown as whole metres against the target.
    label62.label.text = XML_Get_ITEM_Text("label62", 0) + " : " + (gDat_Battle.g_s_nSceneID + 1) + "  " + (int)g_f_RunDist + " / " + g_nTg_Dist + "M";
  }

  private string Int_2_Time(int _nTime)
  {
    // The input is in hundredths of a second. For example, 12345 gives 2 minutes (12000), 3
    // seconds and 45 hundredths, shown as 2:03:45.
    int nDisMin = _nTime / (60 * 100);
    int nDis1 = (_nTime - (nDisMin * 60 * 100)) / 100;
    int nDis2 = (_nTime - (nDisMin * 60 * 100) - nDis1 * 100) % 100;

    return string.Format("{0:0}:{1:00}:{2:00}", nDisMin, nDis1, nDis2);
  }

  //*****************************************************
  //@MethodName : Running_diff_mode
  //@Desc       : 
  //@Parm       : 
  private void Running_diff_mode()
  {
    // Race modes: the run ends once the player's tank has covered the distance. Its time is the score (hundredths
    // of a second, kept when better than the best), and the award is paid.
    int nMode = (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue;
    // Does nothing once the result screen is open, so the award is paid only once.
    if (nMode != 2 && nMode != 3) return;
    if (container2.enabled || g_nBattleStage != 1 || !g_scpt_PlayerAI || g_f_BattleTime <= 0) return;
    if (g_f_RunDist < g_nTg_Dist) return;

    int nIdx = gDat_Battle.g_s_nSceneID;
    // The run time in hundredths of a second since InitPlaySet.
    int nTime = (int)((Time.time - g_f_RunStart) * 100);
    XML_DB.clsSceneData scene = XML_DB.lis_SceneData[nIdx];
    int nBest = nMode == 2 ? scene.nScore2 : scene.nScore3;
    // A best time of 0 means none recorded yet, so the first finish always sets it.
    if (nBest == 0 || nTime < nBest)
    {
      if (nMode == 2) scene.nScore2 = nTime; else scene.nScore3 = nTime;
    }

    for (int i = 0; i < g_nTotalCar; i++)
    {
      // Stops every tank that still exists.
      if (gobjs_Car[i]) gobjs_Car[i].GetComponent<Tank_AI>().g_b_AllowRun = false;
    }
    cdo_adv_work.Act_Load_InterAd();
    camfollow.CamFOV = 35.0f;
    container1.setEnabled(false);
    container2.setEnabled(true);
    g_nBattleStage = 2; //battle over
    XML_DB.g_lis_GV_I[11].nValue = 2;//from camera view

    label19.label.text = XML_Get_ITEM_Text("label29", nMode);
    label19.labelColor = Color.white;
    label20.label.text = XML_Get_ITEM_Text("label20", 1) + "\n" + Int_2_Time(nTime) + "\n";
    label21.label.text = "\n" + g_nTg_Dist + "M";
    label28.label.text = XML_Get_ITEM_Text("label28", 2) + " " + g_nTg_Award + "\n";
    label8.label.text = XML_Get_ITEM_Text("label28", 2) + " " + g_nTg_Award;
    image32.setEnabled(false);
    button5.setEnabled(true); //next button
    if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
    {
      bgmMusic.Stop();
      Music_Win.loop = true;
      Music_Win.Play();
    }
    button16.setEnabled(!XML_DB.g_b_Hide_Game_FB);
    button18.setEnabled(!XML_DB.g_b_Hide_Game_FB);
    // Pays the award and saves, which also saves the best time set above.
    Get_Award(g_nTg_Award);
  }


  //*****************************************************
  //@MethodName : Result_Mode
  //@Desc       : 
  //@Parm       : 
  private void Result_Mode()
  {
    // Only the single-player modes are judged here. Result_Mode_Multi handles the rest.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue > 10 && container2.enabled)
    {
      return;
    }

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue > 10) return; // is poj 15


    // Nothing is judged once the result screen is open, so rewards are paid only once.
    if (container2.enabled) return; //already end

    //Wait battle start
    if (g_nBattleStage != 1)
    {
      // Before the tanks exist, an empty slot list would look like a win.
      return;
    }

    int i;
    int nCarCount = 0;

    // Counts enemies still alive. Unity's bool test on a destroyed GameObject reads false.
    for (i = 1; i < g_nTotalCar; i++) //start from i = 1, pass the player(i=0)
    {
      if (gobjs_Car[i]) nCarCount++;
    }

    #region "Final value overwrite"
    // The player's remaining consumables are written back on every check. Player_Reborn and the
    // next battle start from them.
    if (g_scpt_PlayerAI)
    {
      XML_DB.g_lis_GV_I[70].nValue = g_scpt_PlayerAI.g_n_CS5_health;
      XML_DB.g_lis_GV_I[71].nValue = g_scpt_PlayerAI.g_n_CS6_airbomb;
      XML_DB.g_lis_GV_I[72].nValue = g_scpt_PlayerAI.g_n_CS7_tankbomb;

    }


    #endregion


    #region "Best Time Result"
    string strTmp;
    string[] strArr;
    int nNextScene;
    int nLock;
    int nTmp;

    int nKT, nRT, nAT;


    int nBonusPct, nScore2;


    //*Kill All Tank GoHome!
    if (container2.enabled == false && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 1 && nCarCount == 0 && g_scpt_PlayerAI)
    {
      // The interstitial is loaded at the win so it can be shown when the player presses Next.
      cdo_adv_work.Act_Load_InterAd();
      // Zeroing the steer and cannon inputs stops the tank moving after the win.
      g_scpt_PlayerAI.g_v3_Steer_Dir.x = 0;
      g_scpt_PlayerAI.g_v3_Steer_Dir.z = 0;
      g_scpt_PlayerAI.g_v3_Canon_Dir.y = 0;
      g_scpt_PlayerAI.g_v3_Canon_Dir.x = 0;

      camfollow.CamFOV = 35.0f;
      container1.setEnabled(false);
      container2.setEnabled(true);
      g_nBattleStage = 2; //battle over

      XML_DB.g_lis_GV_I[11].nValue = 2;//from camera view


      strTmp = XML_Get_ITEM_Text("label19", 0);
      // The title template is split at the digit '1'. For a template like "Stage 1 Clear" the
      // halves are joined around the real 1-based scene number. A template without '1' leaves the
      // title unchanged.
      strArr = strTmp.Split('1');

      if (strArr.Length >= 2)
      {
        label19.label.text = strArr[0] + (gDat_Battle.g_s_nSceneID + 1) + strArr[1];
      }
      label19.labelColor = Color.white;

      #region "SC Value"
      nTmp = gDat_Battle.g_s_nSceneID; // scene id => 0 is [ 1 ]

      nKT = (int)XML_DB.g_lis_Scene[nTmp].nKillTank;
      // The remaining seconds are truncated to an int.
      nRT = (int)g_f_BattleTime;
      nAT = g_scpt_PlayerAI.g_nArmorDefend;

      label20.label.text = XML_Get_ITEM_Text("label20", 0) + "\n" + nKT + "\n" + XML_Get_ITEM_Text("label20", 1) + "\n" + nRT + "\n" + XML_Get_ITEM_Text("label20", 2) + "\n" + nAT + "\n";
      // Score is kills × 1000 + remaining seconds × 20 + armor × 10. For example, 5 kills, 40 s
      // and armor 80 give 5000 + 800 + 800 = 6600.
      nKT *= 1000;
      nRT *= 20;
      nAT *= 10;
      label21.label.text = "\n" + nKT + "\n\n" + nRT + "\n\n" + nAT;

      nTmp = nKT + nRT + nAT;
      label28.label.text = XML_Get_ITEM_Text("label28", 0) + " " + nTmp + "\n";
      // 5 % bonus per scene index. At scene ID 2, 6600 becomes 6600 × 110 / 100 = 7260.
      nBonusPct = 5 * gDat_Battle.g_s_nSceneID;
      label28.label.text += XML_Get_ITEM_Text("label28", 1) + " " + nBonusPct + "%\n";
      #endregion



      nScore2 = nTmp * (100 + nBonusPct) / 100;



      #region "Normal Mode"
      // Current time in whole seconds from DateTime ticks. The VIP multiplier applies for 86400
      // seconds (one day) after the value stored in GV_LG[4].
      long lTmp = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
      if (lTmp < (long)XML_DB.g_lis_GV_LG[4].lValue + 86400)
      {
        // For example, GV_I[78] = 20 gives a factor of 1.2, so 7260 becomes 8712.
        float fTmp = ((int)XML_DB.g_lis_GV_I[78].nValue + 100) / 100.0f;
        nScore2 = (int)((nTmp * (100 + nBonusPct) / 100) * fTmp);
        label28.label.text += XML_Get_ITEM_Text("label28", 2) + " " + nScore2 + "\n" + "(VIP +" + XML_DB.g_lis_GV_I[78].nValue + "%)" + "\n";
        label8.label.text = XML_Get_ITEM_Text("label28", 2) + " " + nScore2;
      }
      else
      {
        image32.setEnabled(false);
        label28.label.text += XML_Get_ITEM_Text("label28", 2) + " " + nScore2 + "\n";
        label8.label.text = XML_Get_ITEM_Text("label28", 2) + " " + nScore2;
      }

      XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += nScore2;
      #endregion

      #region "Stone Unlock"



      // Unlocks the next scene if it is locked and saves at once.
      nNextScene = gDat_Battle.g_s_nSceneID + 1;
      if (nNextScene < XML_DB.lis_SceneData.Count)
      {
        nLock = XML_DB.lis_SceneData[nNextScene].nLock;
        if (nLock == 1)
        {
          XML_DB.lis_SceneData[nNextScene].nLock = 0;
          XML_DB.GV_Save();

          label6.setEnabled(true);


        }
      }
      #endregion

      button5.setEnabled(true); //next button

      if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
      {
        bgmMusic.Stop();
        Music_Win.loop = true;
        Music_Win.Play();
      }

      // The running total in GV_I[49] gets the base score before the bonus.
      XML_DB.g_lis_GV_I[49].nValue += nTmp;

      #region "Network"
      XML_DB.GV_Save();
      // The share buttons turn on, but stay off in builds with Facebook hidden.
      button16.setEnabled(true);
      button18.setEnabled(true);

      if (XML_DB.g_b_Hide_Game_FB)
      {
        button16.setEnabled(false);
        button18.setEnabled(false);
      }


      #endregion

      for (i = 0; i < g_nTotalCar; i++)
      {
        if (gobjs_Car[i])
        {
          Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
          tankAi.g_b_AllowRun = false;
        }
      }




    }


    #endregion

    #region "Failed"
    // In mode 1 no enemies left means this call either just showed the win screen or already ended.
    // Returning here keeps the fail check below from overriding a win in the same call. The race modes
    // fail on the checks below whatever the enemies.
    if (nCarCount == 0 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 1) return;
    #endregion
    #region "Failed"
    // Loss happens when the player's tank (slot 0) is gone or the clock reaches 0.
    bool bFail = false;
    if (!gobjs_Car[0] || g_f_BattleTime <= 0)
    {
      bFail = true;
      for (i = 0; i < g_nTotalCar; i++)
      {

        if (gobjs_Car[i])
        {
          Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
          tankAi.g_b_AllowRun = false;
        }
      }
    }


    #endregion
    #region "Killed"

    if (bFail == true)
    {
      button17.setEnabled(false);
      camfollow.CamFOV = 35.0f;
      container1.setEnabled(false);
      container2.setEnabled(true);
      g_nBattleStage = 2; //battle over
      image32.setEnabled(false);
      XML_DB.g_lis_GV_I[11].nValue = 2;//from camera view

      strTmp = XML_Get_ITEM_Text("label19", 1);
      strArr = strTmp.Split('1');

      if (strArr.Length >= 2)
      {
        label19.label.text = strArr[0] + (gDat_Battle.g_s_nSceneID + 1) + strArr[1];
      }
      label19.labelColor = Color.red;

      // After a loss, a continue by ad (button23) is offered only when an interstitial has been
      // received.
      if (cdo_adv_work.g_n_InterReceive == 1)
      {
        label5.setEnabled(true);
        button23.setEnabled(true);
        button23.label.text = XML_Get_ITEM_Text("button23", 0);

      }






      label20.setEnabled(false);
      label21.setEnabled(false);
      label28.setEnabled(false);
      // The time-out text shows only below 0. At exactly 0, label8 is hidden.
      if (g_f_BattleTime < 0)
      {
        label8.label.text = XML_Get_ITEM_Text("label8", 1);
        label8.labelColor = Color.yellow;
      }
      else
      {
        label8.setEnabled(false);
      }
      image49.setEnabled(false);
      label22.setEnabled(false);


      button5.setEnabled(false); //next button


      if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
      {
        bgmMusic.Stop();
        Music_Fail.loop = true;
        Music_Fail.Play();
      }

      #region "Network"

      XML_DB.GV_Save();
      button16.setEnabled(false);
      button18.setEnabled(false);


      #endregion
    }

    #endregion

  }

  private void Result_Mode_Multi()
  {
    // Waits one second of accumulated call time before judging. Spawned net tanks exist only after
    // Create_Cars_Multi, and an early check could see zero opponents and count a win.
    g_f_Time2Start2CheckResult += Time.deltaTime;
    // The delay check comes before the mode check, so the delay also accumulates in the
    // single-player modes.
    if (g_f_Time2Start2CheckResult < 1.0f)
    {
      return;
    }
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      return;
    }

    if (container2.enabled == true) return; //already end
    if (g_nBattleStage != 1) return; //Wait battle start

    int i;
    int nCarCount = 0;
    int nKilled = 0;

    for (i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
    {
      // Withdrawn members are counted even when they are no longer in use. Having no tank object
      // makes them kills.
      if ((NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2) || NetCoreWork.g_lis_RoomMemeber[i].bWithdraw == true)
      {
        if (i != NetCoreWork.g_n_ChatRoomSeqID) //skip the player
        {
          // A member with a live tank is still fighting. One whose tank object is gone counts as a
          // kill in nKilled and in the score.
          if (NetCoreWork.g_lis_RoomMemeber[i].g_obj)
          {
            // A live opponent tank means the match goes on.
            nCarCount++;
          }
          else
          {
            nKilled++;
          }

        }
      }
    }
    #region "Final value overwrite"
    if (g_scpt_PlayerAI)
    {
      XML_DB.g_lis_GV_I[70].nValue = g_scpt_PlayerAI.g_n_CS5_health;
      XML_DB.g_lis_GV_I[71].nValue = g_scpt_PlayerAI.g_n_CS6_airbomb;
      XML_DB.g_lis_GV_I[72].nValue = g_scpt_PlayerAI.g_n_CS7_tankbomb;

    }


    #endregion


    #region "Best Time Result"
    int nTmp;

    int nKT, nAT;


    int nScore2;


    //*Mulit_Mode
    if (container2.enabled == false)
    {

      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
      {
        // The win comes when no opponent tank is left and the player's tank still exists.
        if (nCarCount == 0 && g_scpt_PlayerAI)
        {
          // Win counters: GV_I[63] for modes 15 and 20, GV_I[66] for the MultiPlay mode.
          if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20)
          {
            XML_DB.g_lis_GV_I[63].nValue++;
          }
          if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)
          {
            XML_DB.g_lis_GV_I[66].nValue++;
          }



          g_scpt_PlayerAI.g_v3_Steer_Dir.x = 0;
          g_scpt_PlayerAI.g_v3_Steer_Dir.z = 0;
          g_scpt_PlayerAI.g_v3_Canon_Dir.y = 0;
          g_scpt_PlayerAI.g_v3_Canon_Dir.x = 0;

          XML_DB.g_lis_GV_I[70].nValue = g_scpt_PlayerAI.g_n_CS5_health;
          XML_DB.g_lis_GV_I[71].nValue = g_scpt_PlayerAI.g_n_CS6_airbomb;
          XML_DB.g_lis_GV_I[72].nValue = g_scpt_PlayerAI.g_n_CS7_tankbomb;
          camfollow.CamFOV = 35.0f;
          container1.setEnabled(false);
          container2.setEnabled(true);
          g_nBattleStage = 2; //battle over

          XML_DB.g_lis_GV_I[11].nValue = 2;//from camera view


          label19.label.text = XML_Get_ITEM_Text("label19", 15);
          label19.labelColor = Color.white;

          #region "SC Value"
          nTmp = gDat_Battle.g_s_nSceneID; // scene id => 0 is [ 1 ]

          nKT = nKilled;
          nAT = g_scpt_PlayerAI.g_nArmorDefend;

          label20.label.text = XML_Get_ITEM_Text("label20", 0) + "\n" + nKT + "\n\n" + XML_Get_ITEM_Text("label20", 2) + "\n" + nAT + "\n";

          // Multiplayer score has no time part: kills × 1000 + armor × 10. For example, 3 kills
          // and armor 50 give 3500.
          nKT *= 1000;
          nAT *= 10;
          label21.label.text = "\n" + nKT + "\n\n\n" + nAT;

          nTmp = nKT + nAT;
          label28.label.text = XML_Get_ITEM_Text("label28", 0) + " " + nTmp + "\n";

          nScore2 = nTmp;



          #region "Normal Mode"
          long lTmp = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;




          // The same one-day VIP window as in Result_Mode, applied to the score without a scene
          // bonus.
          if (lTmp < (long)XML_DB.g_lis_GV_LG[4].lValue + 86400)
          {
            float fTmp = ((int)XML_DB.g_lis_GV_I[78].nValue + 100) / 100.0f;
            nScore2 = (int)((nKT + nAT) * fTmp);
            label28.label.text += XML_Get_ITEM_Text("label28", 2) + " " + nScore2 + "\n" + "(VIP +" + XML_DB.g_lis_GV_I[78].nValue + "%)" + "\n";
          }
          else
          {
            image32.setEnabled(false);
          }

          // The score handed to NetCoreWork.
          NetCoreWork.g_Result_Score_Got = nScore2;

          // Score totals: GV_I[41] and GV_I[42] for modes 15 and 20, GV_I[68] and GV_I[69] for the
          // MultiPlay mode.
          if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20)
          {
            XML_DB.g_lis_GV_I[41].nValue += nScore2;
            XML_DB.g_lis_GV_I[42].nValue += nScore2;
          }
          if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)
          {
            XML_DB.g_lis_GV_I[68].nValue += nScore2;
            XML_DB.g_lis_GV_I[69].nValue += nScore2;
          }

          label8.label.text = XML_Get_ITEM_Text("label28", 2) + " " + nScore2;

          XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += nScore2;
          #endregion

          if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
          {
            bgmMusic.Stop();
            Music_Win.loop = true;
            Music_Win.Play();
          }

          #region "Network"
          XML_DB.GV_Save();
          button16.setEnabled(true);
          button18.setEnabled(true);

          if (XML_DB.g_b_Hide_Game_FB)
          {
            button16.setEnabled(false);
            button18.setEnabled(false);
          }




          #endregion

          for (i = 0; i < g_nTotalCar; i++)
          {
            if (gobjs_Car[i])
            {
              Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
              tankAi.g_b_AllowRun = false;
            }
          }

          #endregion
        }
      }






    }

    #endregion

    #region "Failed"
    bool bFail = false;
    // Multiplayer never counts g_f_BattleTime down (see Update_Prog), so in practice only the
    // player's tank being gone ends the match in a loss here.
    if (!g_scpt_PlayerAI || g_f_BattleTime <= 0)
    {
      bFail = true;
    }


    #endregion
    #region "Killed"

    if (bFail == true)
    {
      button17.setEnabled(false);
      camfollow.CamFOV = 35.0f;
      container1.setEnabled(false);
      container2.setEnabled(true);
      g_nBattleStage = 2; //battle over
      image32.setEnabled(false);
      XML_DB.g_lis_GV_I[11].nValue = 2;//from camera view


      // Loss counters: GV_I[64] for modes 15 and 20, GV_I[67] for the MultiPlay mode.
      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20)
      {
        XML_DB.g_lis_GV_I[64].nValue++;
      }
      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)
      {
        XML_DB.g_lis_GV_I[67].nValue++;
      }


      label19.label.text = XML_Get_ITEM_Text("label19", 16);
      label19.labelColor = Color.red;

      if (cdo_adv_work.g_n_InterReceive == 1)
      {

      }

      label20.setEnabled(false);
      label21.setEnabled(false);
      label28.setEnabled(false);
      if (g_f_BattleTime < 0)
      {
        label8.label.text = XML_Get_ITEM_Text("label8", 1);
        label8.labelColor = Color.yellow;
      }
      else
      {
        label8.setEnabled(false);
      }
      image49.setEnabled(false);
      label22.setEnabled(false);


      button5.setEnabled(false); //next button


      if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
      {
        bgmMusic.Stop();
        Music_Fail.loop = true;
        Music_Fail.Play();
      }

      #region "Network"

      XML_DB.GV_Save();
      button16.setEnabled(false);
      button18.setEnabled(false);


      #endregion
    }

    #endregion

  }
  private void Menu_Wheel_Anim()
  {
  }
  //*****************************************************
  //@MethodName : Update_Prog
  //@Desc       : 
  //@Parm       : 
  private void Update_Prog()
  {

    if (gobjs_Car.Length <= 0) return;
    if (g_nBattleStart != 1) return;
    if (!g_scpt_PlayerAI) return;

    float fTmpP2 = 0.0f;
    // A reload time of 0 to 3 seconds maps to 0..1. For example, 1.5 s gives 0.5, so the bar shows
    // yellow at value 500.
    float fTmpP = (g_scpt_PlayerAI.g_fReloadTime / 3.0f);
    if (g_scpt_PlayerAI.g_fReloadTime > 0)
    {
      fTmpP2 = (g_scpt_PlayerAI.g_fReloadTime / 3.0f) * 1000.0f;
      progressBar2.color.r = 1.0f;
      progressBar2.color.g = 0.0f;
      progressBar2.color.b = 0.0f;
      progressBar2.setEnabled(true);
    }
    else
    {
      progressBar2.setEnabled(false);
    }

    // Colour runs red to yellow over the first half and yellow to green over the second. Each Lerp
    // factor is rescaled to 0..1.
    if (fTmpP < 0.5f)
    {
      progressBar2.color = Color.Lerp(Color.red, Color.yellow, 2.0f * fTmpP);
    }
    else
    {
      progressBar2.color = Color.Lerp(Color.yellow, Color.green, 2.0f * (fTmpP - 0.5f));
    }
    progressBar2.value = fTmpP2;


    #region "Item Health"
    label17.label.text = g_scpt_PlayerAI.g_n_CS5_health.ToString();
    #endregion
    #region "Item Air Bomb"
    label16.label.text = g_scpt_PlayerAI.g_n_CS6_airbomb.ToString();
    #endregion
    #region "Item Tank Bomb"
    label18.label.text = g_scpt_PlayerAI.g_n_CS7_tankbomb.ToString();
    #endregion

    // Armor as a fraction of g_PP_nDefend, drawn on the same 0..1000 scale. The bar hides once
    // armor reaches 0.
    fTmpP = (float)g_scpt_PlayerAI.g_nArmorDefend / (float)g_scpt_PlayerAI.g_PP_nDefend;

    if (g_scpt_PlayerAI.g_nArmorDefend > 0)
    {
      progressBar1.setEnabled(true);
    }
    else
    {
      progressBar1.setEnabled(false);
    }

    if (fTmpP < 0.5f)
    {
      progressBar1.color = Color.Lerp(Color.red, Color.yellow, 2.0f * fTmpP);
    }
    else
    {
      progressBar1.color = Color.Lerp(Color.yellow, Color.green, 2.0f * (fTmpP - 0.5f));
    }
    progressBar1.value = 1000.0f * fTmpP;

    // Only modes up to 10 count the battle clock down. For example, 95.4 s shows as 1:35.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue <= 10)
    {
      g_f_BattleTime -= Time.deltaTime;
      int nDisMin = Mathf.FloorToInt(g_f_BattleTime / 60);
      int nDis = Mathf.FloorToInt(g_f_BattleTime - (nDisMin * 60));
      string stringValue = string.Format("{0:0}:{1:00}", nDisMin, nDis);
      label3.label.text = stringValue;
    }
    else if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      // Multiplayer shows a fixed 88:88, since it has no clock.
      string stringValue = string.Format("{0:0}:{1:00}", 88, 88);
      label3.label.text = stringValue;
    }

  }


  //add aim update
  private void Aim_T0_Update()
  {
    if (!g_scpt_PlayerAI) return;
    // The aim marker is drawn only in view 0.
    if ((int)XML_DB.g_lis_GV_I[11].nValue != 0) return;

    if (g_scpt_PlayerAI.g_b_FindTarget)
    {
      // WorldToScreenPoint measures y from the bottom, while iGUI measures it from the top, so y
      // is flipped. The marker is then centred on the target.
      Vector3 tmpPos = Camera.main.WorldToScreenPoint(g_scpt_PlayerAI.g_v3_TargetPos);
      Rect r = image57.getAbsoluteRect();
      Vector2 v2;
      v2.x = tmpPos.x - r.width / 2;
      v2.y = Screen.height - tmpPos.y - r.height / 2;
      image57.setPosition(v2);
      image57.setEnabled(true);
    }
    else
    {
      image57.setEnabled(false);
    }
  }





  //*****************************************************
  //@MethodName : Update
  //@Desc       : 
  //@Parm       : 
  void Update()
  {
    // Resets the time scale every frame while the opening panel is visible.
    if (container4.enabled == true)
    {
      Time.timeScale = 1.0f;
    }

    // Nothing runs until XML_DB and the battle data report that loading is done.
    if (!XML_DB.g_bLoad_Done)
    {
      return;
    }
    if (!gDat_Battle.g_bLoad_Done)
    {
      return;
    }
    if (g_bReq_Init == true)
    {
      g_bReq_Init = false;
      InitG();
    }

    if (g_b_Finish == true)
    {
      return;
    }
    // The order matters: InitPlaySet spawns the tanks before the input and minimap code that reads
    // them.
    InitPlaySet();
    Editor_Input();

    Sim_Keyboard();
    AndroidControlling_T2();
    Arrow_Anim();
    AndroidSpecKey();
    ResultMenu_Anim_Capture();
    CountDown_TimeBlock();
    MapPos_update();
    MapPos_update_Multi();
    Meter_update();

    SpeedUP_Menu_Effect();
    Menu_Wheel_Anim();
    Opening_Show();
    Opening_Show_Multi();
    ObjectiveShow();

    Check_Server_Down();

    Update_Prog();

    Aim_T0_Update();

    // Refills the health item's cooldown over 3 seconds, shown as the icon's opacity.
    if (g_f_image56_opacity < 1.0f)
    {
      g_f_image56_opacity += Time.deltaTime / 3.0f;
      if (g_f_image56_opacity >= 1.0f) g_f_image56_opacity = 1.0f;
      image56.setOpacity(g_f_image56_opacity);
    }



    // When the ad module reports the interstitial state as -1 after showing, the game moves on to
    // the next round.
    if (g_n_AdvShow == 2 && cdo_adv_work.g_n_InterPresentScreen == -1)
    {
      g_n_AdvShow = 10;
      cdo_adv_work.g_n_InterPresentScreen = 0;
      NextRound();
    }
    // container9 is shown for 3 seconds, then the interstitial is loaded and shown. This is the
    // wait set up by button5.
    if (container9.enabled == true)
    {
      g_f_Time2ShowAdv += Time.deltaTime;
      if (g_f_Time2ShowAdv > 3.0f)
      {
        g_f_Time2ShowAdv = 0;
        cdo_adv_work.Act_LoadShow_InterAd();
        container9.enabled = false;
        g_n_AdvShow = 2;
      }
    }

    // Everything below runs once per 30 frames. Methods there that add Time.deltaTime gain one
    // frame's delta per call.
    g_nRunCount++;
    if (g_nRunCount < 30)
    {
      return;
    }
    g_nRunCount = 0;

    Racing_Menu_Info();
    Running_diff_mode();

    Check_FB_Share();
    Checking_FB_UserInfo();

    Result_Mode();
    Result_Mode_Multi();

    Check_IAB_Done();
    Check_IAP_IOS_Done();
    Check_IAP_AMZ_Done();

    Check_Admob_Click();

    // Loads the menu scene (build index 1).
    if (g_bReq_Quit == true)
    {
      g_bReq_Quit = false;
      Application.LoadLevel(1);
    }

    // The M key sets the battle clock to 0. The loss check on the next pass then ends the match.
    if (Input.GetKeyDown(KeyCode.M))
    {
      g_f_BattleTime = 0;
    }

    if(cdo_adv_work.g_n_BannerShow == 1)
    {
      cdo_adv_work.Act_Hide_Banner();
    }
  }

  private void Get_Award(int _Amount)
  {
    // Adds to the money saved value and saves at once.
    XML_DB.g_lis_GV_I[(int)GV_I.Money_Now].nValue += _Amount;
    XML_DB.GV_Save();

  }


  //*****************************************************
  //@MethodName : button7_ClickUp
  //@Desc       : button "button7" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button7_ClickUp(iGUIButton caller)
  {

  }

  //*****************************************************
  //@MethodName : button3_ClickUp
  //@Desc       : button "button3" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button3_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    // Below mode 5, the weapon stock is saved on quit and the score3saved_mode flag is set before
    // returning to the menu.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue < 5) //select track
    {
      XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 1;

      Save_Weapon();

      g_bReqGotoTrackSel = true;
    }

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 10) //SpeedUP mode
    {

    }


    // In multiplayer, the other players are told this player returned to the chat room after a
    // completed game.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      NetCoreWork.g_n_Stage = 20;
      NetCoreWork.Send2All_Back2ChatRoom_Complete();
      NetCoreWork.g_n_OtherGameQuit = 0;

    }

    // g_bReq_Quit also stops Check_Server_Down from opening its panel while the scene unloads.
    g_bReq_Quit = true;
    Application.LoadLevel(1);


  }
  //*****************************************************
  //@MethodName : button4_ClickUp
  //@Desc       : button "button4" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button4_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    // The weapon stock is saved before the reload, otherwise items used this round would be lost.
    Save_Weapon();
    reStartGame();

  }
  //*****************************************************
  //@MethodName : button5_ClickUp
  //@Desc       : button "button5" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button5_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);

    // From the fifth scene on (scene ID above 3), banner ads are allowed, and the flag is saved in
    // GV_I[81].
    if (gDat_Battle.g_s_nSceneID > 3)
    {
      XML_DB.g_lis_GV_I[81].nValue = 1; //Mean   add first time for banner adv.
      cdo_adv_work.g_n_AllowBannerShow = 1;
      XML_DB.GV_Save();
    }

    // When an ad is ready, NextRound is delayed. Update shows container9 for 3 seconds, then the
    // ad, then calls NextRound.
    if (cdo_adv_work.g_n_InterReceive == 1 && gDat_Battle.g_s_nSceneID > 3)
    {
      container9.setEnabled(true);
      g_n_AdvShow = 1;
    }
    else
    {
      NextRound();
    }

  }

  private void NextRound()
  {
    // Next scene index. Past the last scene the weapon stock is saved and the "MDone" scene loads.
    int nIdx = gDat_Battle.g_s_nSceneID + 1;
    //Congratulation you won all the game!!!
    if (nIdx >= XML_DB.g_lis_Scene.Count)
    {
      Save_Weapon();
      Application.LoadLevel("MDone");
      return;
    }

    XML_DB.g_lis_GV_I[51].nValue = nIdx; // Update Current Play Stage
    // The next scene loads directly only if unlocked. Otherwise play returns to the menu with
    // score3saved_mode set.
    int nLock = XML_DB.lis_SceneData[nIdx].nLock;

    if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && nLock == 0)
    {
      XML_DB.g_lis_GV_I[51].nValue = gDat_Battle.g_s_nSceneID + 1; //level + 1
      XML_DB.GV_Save();

      string strTmp = XML_DB.g_lis_Scene[nIdx].strLoadScene;
      Application.LoadLevel(strTmp);
    }
    else
    {
      XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = 1;
      XML_DB.GV_Save();

      Application.LoadLevel(1);
    }


  }

  //*****************************************************
  //@MethodName : button6_ClickUp
  //@Desc       : button "button6" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button6_ClickUp(iGUIButton caller)
  {
    // Closes the pause menu and resumes time.
    g_nPopUpMenuStage = 0;
    XML_DB.SndEffect_Play(0);
    container3.setEnabled(false);
    Time.timeScale = 1.0f;

    g_nPopUpMenuStage = 0;
  }
  //*****************************************************
  //@MethodName : button14_ClickUp
  //@Desc       : button "button14" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button14_ClickUp(iGUIButton caller)
  {
    // Restart from the pause menu, with music stopped and time resumed.
    g_nPopUpMenuStage = 0;
    XML_DB.SndEffect_Play(0);
    bgmMusic.Stop();
    container3.setEnabled(false);
    reStartGame();
    Time.timeScale = 1.0f;

  }
  //*****************************************************
  //@MethodName : button15_ClickUp
  //@Desc       : button "button15" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button15_ClickUp(iGUIButton caller)
  {
    g_nPopUpMenuStage = 0;
    XML_DB.SndEffect_Play(0);

    container3.setEnabled(false);

    // Below mode 5, the weapon stock is saved before the scene changes.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue < 5) //select track
    {
      Time.timeScale = 1.0f;
      Save_Weapon();

      g_bReqGotoTrackSel = true;
    }

    XML_DB.g_lis_GV_I[(int)GV_I.score3saved_mode].nValue = (ObscuredInt)1;

    // In multiplayer, the other players are told this player left an unfinished game.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      NetCoreWork.g_n_Stage = 10;
      NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
      NetCoreWork.g_n_OtherGameQuit = 0;

    }
    Application.LoadLevel(1);
    g_bReq_Quit = true;
  }


  #region "Lang"





  /// <summary>
  /// Rebuilds g_lis_Lang from both the BTN and the LBL elements of the language file.
  /// </summary>
  private void XML_LOAD_Lang_all()
  {
    g_lis_Lang.Clear();
    XML_LOAD_LANG_INDIV("BTN");
    XML_LOAD_LANG_INDIV("LBL");
  }
  private void XML_LOAD_LANG_INDIV(string strType)
  {
    // Resources.Load gives null if the file for g_str_Lang is missing, and ToString then throws. A
    // language file must therefore exist for every language value.
    TextAsset textAsset = (TextAsset)Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
    print("xml/" + g_lang_table_name + XML_DB.g_str_Lang);
    string xmlString = textAsset.ToString();
    XMLInStream reader = new XMLInStream(xmlString);


    reader.List(strType, entryStream =>
    {
      string strTmpName;
      int nTmpSeq;
      string strVAR;
      float fDFS;
      string strTEXT;
      // The Name, Var, SEQ, DFS and TEXT attributes of each element fill one clsLang.
      entryStream.Attribute("Name", out strTmpName).Attribute("Var", out strVAR).Attribute("SEQ", out nTmpSeq).Attribute("DFS", out fDFS).Attribute("TEXT", out strTEXT);
      clsLang xLang = new clsLang();
      xLang.Name = strTmpName;
      xLang.SEQ = nTmpSeq;
      xLang.VAR = strVAR;
      xLang.fDFS = fDFS;
      xLang.sTEXT = XML_TO_STRING_ADD_LineBreak(strTEXT);
      g_lis_Lang.Add(xLang);
    }
    );


  }

  private string XML_TO_STRING_ADD_LineBreak(string strSource)
  {
    string strTmp;
    // Each '~' becomes a newline. For example, "A~B~C" gives "A\nB\nC", and text without '~' is
    // returned unchanged.
    string[] strArrList = strSource.Split('~');
    strTmp = strArrList[0];
    for (int i = 1; i < strArrList.Length; i++)
    {
      strTmp += "\n" + strArrList[i];
    }
    return strTmp;
  }
  private void Update_Direct_Button_Change()
  {
    int i, j;
    // Font sizes are scaled by the aspect ratio relative to 16:9. A 16:9 screen gives about 1.0,
    // and 4:3 gives 1.333 / 1.777 = 0.75.
    float fDFS_Modify = (float)Screen.width / (float)Screen.height; //375 / 667
    fDFS_Modify /= 1.777f;

    for (j = 0; j < g_lis_igui_btn.Count; j++)
    {
      if (g_lis_igui_btn[j])
      {
        for (i = 0; i < g_lis_Lang.Count; i++)
        {
          // Only SEQ 0 entries apply here. A Name match sets both text and size, while a VAR match
          // sets only size. If several entries match, the last one wins.
          if (g_lis_Lang[i].Name == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
          {
            g_lis_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
            g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fDFS_Modify);
          }
          if (g_lis_Lang[i].VAR == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
          {
            g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fDFS_Modify);
          }
        }
      }
    }
  }
  private void Update_Direct_Label_Change()
  {
    int i, j;
    float fDFS_Modify = (float)Screen.width / (float)Screen.height; //375 / 667
    fDFS_Modify /= 1.777f;

    for (j = 0; j < g_lis_igui_lbl.Count; j++)
    {
      if (g_lis_igui_lbl[j])
      {
        for (i = 0; i < g_lis_Lang.Count; i++)
        {
          // Same rules as Update_Direct_Button_Change, applied to the label list.
          if (g_lis_Lang[i].Name == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0)
          {
            g_lis_igui_lbl[j].label.text = g_lis_Lang[i].sTEXT;
            g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fDFS_Modify);
          }
          if (g_lis_Lang[i].VAR == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0)
          {
            g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fDFS_Modify);
          }
        }
      }
    }
  }
  #endregion
  //*****************************************************
  //@MethodName : image29_Click
  //@Desc       : button "image29" clicked
  //@Parm       : caller - reference to the caller iGUIImage button
  public void image29_Click(iGUIImage caller)
  {
  }

  #region "Tools Functions"


  /// <summary>
  /// Returns the first entry with both Name and SEQ matching, or the literal "none" when there is
  /// none. Callers display the result as it is.
  /// </summary>
  private string XML_Get_ITEM_Text(string strName, int nSeq)
  {
    string strTmp = "none";
    for (int i = 0; i < g_lis_Lang.Count; i++)
    {
      if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
      {
        return g_lis_Lang[i].sTEXT;
      }
    }



    return strTmp;
  }


  #endregion

  //*****************************************************
  //@MethodName : button16_ClickUp
  //@Desc       : button "button16" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button16_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);

    // Without a network, the offline message is shown and nothing else happens.
    if (Application.internetReachability == NetworkReachability.NotReachable)
    {
      label23.opacity = 1;
      label23.setEnabled(true);
      label23.label.text = XML_Get_ITEM_Text("label23", 2);
      return;
    }
    label23.setEnabled(false);

    cdo_fb_work.Act_LoadUserData();
    // Loads stored Facebook user data. Without a valid ID the press does nothing.
    if (!cdo_fb_work.Act_Check_Valid_ID())
    {//not loaded
      return;
    }

    // The first press starts the screenshot steps. The press after the preview has loaded posts
    // the image and starts the post tracking in Check_FB_Share.
    if (g_n_Facebook_Stage == 0)
    {
      g_n_Start_Screen_Capture = 1; //Start screen capture
      button16.label.text = XML_Get_ITEM_Text("button16", 1);
      button16.passive = true;
    }
    else
    {
      image33.setEnabled(false);
      button16.passive = true;

      Publish_Image_On_Facebook();

      g_nFB_Share_Status = 1;

      button16.label.text = XML_Get_ITEM_Text("button16", 6);

      g_n_Facebook_Stage = 0;

      // The message after posting depends on whether ranking is hidden.
      if (!XML_DB.g_b_Hide_Ranking)
      {
        label23.label.text = XML_Get_ITEM_Text("label23", 0);
      }
      else
      {
        label23.label.text = XML_Get_ITEM_Text("label23", 3);
      }



      g_n_Facebook_logon_status = 0;

    }
  }

  private bool Check_Valid_Permission()
  {
    return false;
  }
  public string GetHtmlFromUri(string resource)
  {
    string html = String.Empty;
    // A blocking request that runs on the calling thread. Any exception, including a non-2xx
    // response thrown by GetResponse, returns an empty string.
    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
    try
    {
      using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
      {
        // Only status 200 to 298 reads the body.
        bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
        if (isSuccess)
        {
          using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
          {
            //We are limiting the array to 80 so we don't have
            //to parse the entire html document
            char[] cs = new char[80];
            // Reads at most 80 characters. All 80 array slots are appended, so on success the
            // result is always 80 characters long, padded with '\0' where fewer were read.
            reader.Read(cs, 0, cs.Length);
            foreach (char ch in cs)
            {
              html += ch;
            }
          }
        }
      }
    }
    catch
    {
      return String.Empty;
    }
    return html;
  }

  public void button17_ClickUp(iGUIButton caller)
  {

    // Opens the store page for platform IDs 0, 2 and 4. Any other ID does nothing.
    switch (XML_DB.g_n_PlatformID)
    {
      case 0:
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.wwt2");
        break;
      case 2:
        Application.OpenURL("https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8");
        break;
      case 4:
        Application.OpenURL("https://www.amazon.com/gp/product/B00VOT1C7Q");
        break;
    }

  }





  public string Sha256Hex(string input)
  {
    // Create a SHA256 instance which will
    // compute the hash.
    SHA256 sha256 = SHA256.Create();
    // ASCII encoding turns each non-ASCII character into '?', so different inputs can hash alike.
    byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
    byte[] hash = sha256.ComputeHash(inputBytes);

    StringBuilder sb = new StringBuilder(); //build hashed string
    for (int i = 0; i < hash.Length; i++)
    {
      // Each byte becomes two uppercase hex digits, so the result is always 64 characters.
      sb.Append(hash[i].ToString("X2"));

    }
    return sb.ToString(); //return hashed string
  }




  //*****************************************************
  //@MethodName : button18_ClickUp
  //@Desc       : button "button18" clicked
  //@Parm       : caller - reference to the caller iGUIButton button
  public void button18_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);

    if (Application.internetReachability == NetworkReachability.NotReachable)
    {
      label23.opacity = 1;
      label23.setEnabled(true);
      label23.label.text = XML_Get_ITEM_Text("label23", 2);
      return;
    }
    label23.setEnabled(false);

    cdo_fb_work.Act_LoadUserData();
    if (!cdo_fb_work.Act_Check_Valid_ID())
    {//not loaded
      return;
    }

    // Toggles the profile picture. Turning it on starts the download coroutine, and turning it off
    // only hides image34.
    if (g_n_Show_FB_Profile_Pic == 0)
    {
      g_n_Show_FB_Profile_Pic = 1;
      button18.label.text = XML_Get_ITEM_Text("button18", 1);
      string strTmpFBID = cdo_fb_work.Act_Get_ID();
      StartCoroutine(Load_Facebook_Image(strTmpFBID));
    }
    else
    {
      button18.label.text = XML_Get_ITEM_Text("button18", 0);
      g_n_Show_FB_Profile_Pic = 0;
      image34.setEnabled(false);
    }
  }


  IEnumerator Load_Facebook_Image(string _strFBID)
  {
    g_tex_FB_Profile = new Texture2D(4, 4);
    // Fetches the large profile picture for the ID from the Facebook Graph API.
    string url = "https://graph.facebook.com/" + _strFBID + "/picture?type=large";
    // The loop always breaks after one pass, so the picture is fetched once.
    while (true)
    {
      WWW www = new WWW(url);
      yield return www;
      // LoadImageIntoTexture resizes the 4x4 texture to the downloaded image.
      www.LoadImageIntoTexture(g_tex_FB_Profile);
      image34.image = g_tex_FB_Profile;
      image34.setEnabled(true);
      break;
    }
  }

  #region "Android/iOS Control 2"
  private void AndroidControlling_T2()
  {
    // Touches are ignored before the fight begins and after the result.
    if (g_nBattleStage != 1)
    {
      return;
    }

    bool bTouchSteering_R = false;
    bool bTouchCanon = false;
    bool bTouchBrake = false;
    bool bTouchFire = false;
    bool bTouchCanon_mg = false;

    bool bTouchAutoAim = false;
    bool bTouchItemHealth = false;
    bool bTouchItemAirBomb = false;
    bool bTouchItemTankBomb = false;

    bool bTouchZoomIn = false;
    bool bTouchZoomOut = false;
    bool bTouchViewChange = false;


    Rect rectSteerPad = image96.getAbsoluteRect();
    Rect rectCommonJoystick = image97.getAbsoluteRect();
    Vector2 tmpV2;
    tmpV2 = rectSteerPad.position;


    Vector3 v3Touch;
    v3Touch = rectSteerPad.position;



    Rect rectJoystick_Canon_Btn = image3.getAbsoluteRect(); //R
    Rect rectJoystick2_Canon = image44.getAbsoluteRect(); //R




    Vector2 v2DeltaTouch = Vector2.zero;



    Vector2 v2TmpPos = rectJoystick_Canon_Btn.position;
    foreach (Touch tmpTouch in Input.touches)
    {
      v3Touch = tmpTouch.position;
      // Touch y is measured from the bottom of the screen, and GUI rects from the top, so it is
      // flipped before the Contains tests.
      v3Touch.y = Screen.height - v3Touch.y;

      if (image96.rect.Contains(v3Touch))
      {
        bTouchSteering_R = true;

        tmpV2.x = v3Touch.x - rectCommonJoystick.width / 2.0f;
        tmpV2.y = v3Touch.y - rectCommonJoystick.height / 2.0f;

        // Offset from the pad centre divided by half the pad size: a touch on the right edge gives
        // x = 1, the centre gives 0. y is negated so that up is positive.
        g_v2_DeltaTouch.x = (v3Touch.x - rectSteerPad.x - rectSteerPad.width / 2f) / (rectSteerPad.width / 2f);
        g_v2_DeltaTouch.y = (v3Touch.y - rectSteerPad.y - rectSteerPad.height / 2f) / (rectSteerPad.height / 2f) * -1;
      }
      if (image3.rect.Contains(v3Touch))
      {

        bTouchCanon = true;
        v2TmpPos.x = v3Touch.x - rectJoystick2_Canon.width / 2.0f;
        v2TmpPos.y = v3Touch.y - rectJoystick2_Canon.height / 2.0f;

        // The same normalisation for the cannon pad image3. The knob image44 is drawn at the
        // finger.
        v2DeltaTouch.x = (v3Touch.x - rectJoystick_Canon_Btn.x - rectJoystick_Canon_Btn.width / 2f) / (rectJoystick_Canon_Btn.width / 2f);
        v2DeltaTouch.y = (v3Touch.y - rectJoystick_Canon_Btn.y - rectJoystick_Canon_Btn.height / 2f) / (rectJoystick_Canon_Btn.height / 2f) * -1;
      }


      if (image9.rect.Contains(v3Touch))
      {
        bTouchBrake = true;
      }
      if (button10.rect.Contains(v3Touch))
      {
        bTouchFire = true;
      }
      if (button11.rect.Contains(v3Touch))
      {

        bTouchCanon_mg = true;
      }

      // Zoom buttons respond only in view 1.
      if ((int)XML_DB.g_lis_GV_I[11].nValue == 1) //only from normal view
      {
        if (button12.rect.Contains(v3Touch))
        {
          bTouchZoomOut = true;
        }
        if (button13.rect.Contains(v3Touch))
        {
          bTouchZoomIn = true;
        }
      }
      if (button24.rect.Contains(v3Touch))
      {
        bTouchViewChange = true;
      }
      if (image56.rect.Contains(v3Touch))
      {
        bTouchItemHealth = true;
      }
      if (image41.rect.Contains(v3Touch))
      {
        bTouchItemAirBomb = true;
      }
      if (image42.rect.Contains(v3Touch))
      {
        bTouchItemTankBomb = true;
      }
      if (image58.rect.Contains(v3Touch))
      {
        bTouchAutoAim = true;
      }
    }

    // Touches are collected first, but nothing reaches the tank until it exists and the fight has
    // started.
    if (gobjs_Car.Length <= 0) return;
    if (g_nBattleStart != 1) return;
    if (!g_scpt_PlayerAI) return;
    // With neither a steer nor a brake touch, the knob recentres and steering clears. A brake
    // touch alone keeps the last steering value.
    if (bTouchSteering_R == false && bTouchBrake == false)
    {
      tmpV2.x = rectSteerPad.x + rectSteerPad.width / 2.0f - rectCommonJoystick.width / 2.0f;
      tmpV2.y = rectSteerPad.y + rectSteerPad.height / 2.0f - rectCommonJoystick.height / 2.0f;
      g_v2_DeltaTouch = Vector2.zero;
    }


    // A 0.25 dead zone for driving. For example, a touch at 20 % from the centre does not steer.
    if (Mathf.Abs(g_v2_DeltaTouch.x) > 0.25f)
    {
      g_scpt_PlayerAI.g_v3_Steer_Dir.x = g_v2_DeltaTouch.x;
    }
    else
    {
      g_scpt_PlayerAI.g_v3_Steer_Dir.x = 0;
    }

    if (Mathf.Abs(g_v2_DeltaTouch.y) > 0.25f)
    {
      g_scpt_PlayerAI.g_v3_Steer_Dir.z = g_v2_DeltaTouch.y;
    }
    else
    {
      g_scpt_PlayerAI.g_v3_Steer_Dir.z = 0;
    }

    if (bTouchCanon == false)
    {
      v2TmpPos.x = rectJoystick_Canon_Btn.x + rectJoystick_Canon_Btn.width / 2.0f - rectJoystick2_Canon.width / 2.0f;
      v2TmpPos.y = rectJoystick_Canon_Btn.y + rectJoystick_Canon_Btn.height / 2.0f - rectJoystick2_Canon.height / 2.0f;
    }

    // The cannon's dead zone is smaller, at 0.05. Pad x turns the turret and pad y, negated, sets
    // the cannon's x input.
    if (Mathf.Abs(v2DeltaTouch.x) > 0.05f)
    {
      g_scpt_PlayerAI.g_v3_Canon_Dir.y = v2DeltaTouch.x;
    }
    else
    {
      g_scpt_PlayerAI.g_v3_Canon_Dir.y = 0;
    }

    if (Mathf.Abs(v2DeltaTouch.y) > 0.05f)
    {
      g_scpt_PlayerAI.g_v3_Canon_Dir.x = v2DeltaTouch.y * -1;
    }
    else
    {
      g_scpt_PlayerAI.g_v3_Canon_Dir.x = 0;
    }

    image97.setPosition(tmpV2);
    image44.setPosition(v2TmpPos);




    #region "SmallTurret Mode"
    // Each press toggles view 0 and view 1. View 0 uses FOV 45 with auto-aim available. View 1
    // uses FOV 25 with zoom buttons and no aim marker.
    if (bTouchViewChange && g_b_button24_lock == false)
    {
      g_b_button24_lock = true;

      XML_DB.g_lis_GV_I[11].nValue++;
      if ((int)XML_DB.g_lis_GV_I[11].nValue > 1)
      {
        XML_DB.g_lis_GV_I[11].nValue = 0;
      }

      if ((int)XML_DB.g_lis_GV_I[11].nValue == 0) //smail
      {
        image29.setEnabled(false);
        camfollow.CamFOV = 45.0f;
        button12.setEnabled(false);
        button13.setEnabled(false);
        image58.setEnabled(true);
      }
      else if ((int)XML_DB.g_lis_GV_I[11].nValue == 1) //normal
      {
        image29.setEnabled(true);
        camfollow.CamFOV = 25.0f;
        button12.setEnabled(true);
        button13.setEnabled(true);


        image57.setEnabled(false);
        image58.setEnabled(false);
      }

      g_scpt_PlayerAI.g_n_ViewMode = (int)XML_DB.g_lis_GV_I[11].nValue;
    }
    else if (!bTouchViewChange && g_b_button24_lock == true)
    {
      g_b_button24_lock = false;
    }

    // Fires once per press, passing the current view mode.
    if (bTouchFire && g_b_button10_lock == false)
    {
      g_b_button10_lock = true;

      g_scpt_PlayerAI.Fire((int)XML_DB.g_lis_GV_I[11].nValue);
    }
    else if (!bTouchFire && g_b_button10_lock == true)
    {
      g_b_button10_lock = false;
    }



    // The machine gun fires once per press.
    if (bTouchCanon_mg && g_b_button11_lock == false)
    {
      g_b_button11_lock = true;
      Act_Gun_KeyDown(0);
    }
    else if (!bTouchCanon_mg && g_b_button11_lock == true)
    {
      g_b_button11_lock = false;

      Act_Gun_KeyUp();
    }

    // Zoom changes FOV by 1 on every frame the button is held, limited to 1 to 90.
    if (bTouchZoomOut)
    {
      camfollow.CamFOV--;
      if (camfollow.CamFOV < 1) camfollow.CamFOV = 1;
    }
    if (bTouchZoomIn)
    {
      camfollow.CamFOV++;
      if (camfollow.CamFOV > 90) camfollow.CamFOV = 90;
    }




    if (bTouchItemHealth && !g_b_image56_lock)
    {
      g_b_image56_lock = true;
      // The health icon doubles as a cooldown. Use is allowed only at full opacity, which then
      // resets to 0 and refills over 3 seconds in Update.
      if (g_f_image56_opacity == 1.0f && g_scpt_PlayerAI.TriggerItem(0) == true)
      {
        // Starts the 3-second cooldown that Update refills.
        g_f_image56_opacity = 0.0f;
        image56.setOpacity(g_f_image56_opacity);
        XML_DB.SndEffect_Play(1);
      }

    }
    if (!bTouchItemHealth && g_b_image56_lock)
    {
      g_b_image56_lock = false;
    }

    // The air bomb (image41) and the tank bomb (image42), once per press.
    if (bTouchItemAirBomb && !g_b_image41_lock)
    {
      g_b_image41_lock = true;
      if (g_scpt_PlayerAI.TriggerItem(1)) XML_DB.SndEffect_Play(1);
    }
    else if (!bTouchItemAirBomb) g_b_image41_lock = false;
    if (bTouchItemTankBomb && !g_b_image42_lock)
    {
      g_b_image42_lock = true;
      if (g_scpt_PlayerAI.TriggerItem(2)) XML_DB.SndEffect_Play(1);
    }
    else if (!bTouchItemTankBomb) g_b_image42_lock = false;

    // The brake region holds the brake.
    if (bTouchBrake != g_scpt_PlayerAI.g_b_Brake)
    {
      // Applies the brake only when the touch state differs from the tank's flag.
      if (bTouchBrake) Act_Brake_KeyDown(); else Act_Brake_KeyUp();
    }

    // Auto-aim toggles once per press, only in view 0. The icon switches between the auto and
    // manual textures.
    if (bTouchAutoAim && !g_b_image58_lock && (int)XML_DB.g_lis_GV_I[11].nValue == 0)
    {
      g_b_image58_lock = true;
      if (g_scpt_PlayerAI.g_b_Allow_AutoAim)
      {
        g_scpt_PlayerAI.g_b_Allow_AutoAim = false;
        //turn down to manual aim image
        image58.image = Resources.Load("game/aim_manual") as Texture;
      }
      else
      {
        g_scpt_PlayerAI.g_b_Allow_AutoAim = true;
        //turn to auto aim image
        image58.image = Resources.Load("game/aim_auto") as Texture;
      }
    }
    if (!bTouchAutoAim && g_b_image58_lock)
    {
      g_b_image58_lock = false;
    }
    #endregion
  }
  #endregion


  #region "Control Script"
  private void Language_Update()
  {
    // The game loads only the BTN entries, through Load_Lang_XML.
    Load_Lang_XML();
  }



  private void Load_Lang_XML()
  {
    // Only BTN elements are read, so XML_Get_ITEM_Text finds only names stored as BTN entries in
    // the file.
    g_lis_Lang.Clear();

    TextAsset textAsset = (TextAsset)Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
    string xmlString = textAsset.ToString();
    XMLInStream reader = new XMLInStream(xmlString);

    reader.List("BTN", entryStream =>
    {
      string strTmpName;
      int nTmpSeq;
      string strVAR;
      float fDFS;
      string strTEXT;
      entryStream.Attribute("Name", out strTmpName).Attribute("Var", out strVAR).Attribute("SEQ", out nTmpSeq).Attribute("DFS", out fDFS).Attribute("TEXT", out strTEXT);
      clsLang xLang = new clsLang();
      xLang.Name = strTmpName;
      xLang.SEQ = nTmpSeq;
      xLang.VAR = strVAR;
      xLang.fDFS = fDFS;
      xLang.sTEXT = XML_TO_STRING_ADD_LineBreak(strTEXT);
      g_lis_Lang.Add(xLang);
    }
    );
  }

  /// <summary>
  /// Looks up by VAR and SEQ rather than by Name, as the two getters below do.
  /// </summary>
  public bool CHK_VAR_Exist(string strVar, int nSeq)
  {
    for (int i = 0; i < g_lis_Lang.Count; i++)
    {
      if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
      {
        return true;
      }
    }
    return false;
  }

  public string Get_VAR_Text(string strVar, int nSeq)
  {
    string strTmp = "none";
    for (int i = 0; i < g_lis_Lang.Count; i++)
    {
      if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
      {
        return g_lis_Lang[i].sTEXT;
      }
    }
    return strTmp;
  }
  /// <summary>
  /// Returns 0.5 unscaled when no entry matches. A matching entry's size is scaled by the aspect
  /// factor described at Update_Direct_Button_Change.
  /// </summary>
  public float Get_VAR_DFS(string strVar, int nSeq)
  {
    float fDisplayFontSize = 0.5f; //default DFS

    float fDFS_Modify = (float)Screen.width / (float)Screen.height; //375 / 667
    fDFS_Modify /= 1.777f;

    for (int i = 0; i < g_lis_Lang.Count; i++)
    {
      if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
      {
        return g_lis_Lang[i].fDFS * fDFS_Modify;
      }
    }
    return fDisplayFontSize;
  }
  #endregion




  private void Check_Server_Down()
  {
    // Skipped while leaving, or once NetCoreWork's stage is 10 or more, the value set when
    // returning to the chat room.
    if (g_bReq_Quit)
    {
      return;
    }
    if (NetCoreWork.g_n_Stage >= 10)
    {
      return;
    }
    // Opens the server-down panel once: container6 being enabled guards against repeats. It also
    // waits until no result screen is showing.
    if (NetCoreWork.g_n_ServerDown == 1 && container6.enabled == false && container2.enabled == false)
    {
      // passive blocks input on the other containers while the panel is shown.
      container1.passive = true;
      container2.passive = true;
      container3.passive = true;
      container4.passive = true;
      container5.passive = true;
      container7.setEnabled(false);
      container8.setEnabled(false);
      container6.setEnabled(true);
      label52.label.text = XML_Get_ITEM_Text("label52", 1);

      // In multiplayer the match's start counter is decreased again (GV_I[62] or GV_I[65]) and
      // saved.
      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20)
      {
        XML_DB.g_lis_GV_I[62].nValue--;
      }
      if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == (int)__DEFANDENUM.EnumPlayMode.Pmode_MultiPlay)
      {
        XML_DB.g_lis_GV_I[65].nValue--;
      }
      XML_DB.GV_Save();


      return;

    }



  }

  private bool Check_Visible_In_Camera(Vector3 vPosObj)
  {
    // True when the point is within 300 units of the camera and within 90 degrees of its forward
    // direction.
    Vector3 targetDir = vPosObj - Camera.main.transform.position;
    float angle = Vector3.Angle(Camera.main.transform.forward, targetDir);
    if (Vector3.Magnitude(targetDir) > 300)
    {
      return false;
    }
    if (angle < 90)
    {
      return true;
    }
    return false;
  }


  public void button21_ClickUp(iGUIButton caller)
  {
    // Stops Update's per-frame work at once.
    g_b_Finish = true;
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 15 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 20 || (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue == 25)
    {
      // After a server drop, NetCoreWork's stage is set to 30. If another player quit (states 1
      // and 2), the others are told this player returns from an unfinished game.
      if (NetCoreWork.g_n_ServerDown == 1)
      {
        NetCoreWork.g_n_Stage = 30;
      }

      if (NetCoreWork.g_n_OtherGameQuit == 1 || NetCoreWork.g_n_OtherGameQuit == 2)
      {
        NetCoreWork.g_n_Stage = 10;
        NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
        NetCoreWork.g_n_OtherGameQuit = 0;
      }




    }
    Application.LoadLevel(1);
    g_bReq_Quit = true;
  }

  private void Opening_Show_Multi()
  {
    if (container4.enabled == false)
    {
      return;
    }

    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 15 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 20 && (int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 25)
    {
      return;
    }
    // The host's countdown value 5 releases all spawned tanks once, then moves to 15 so this runs
    // only once.
    if (NetCoreWork.g_n_CountDown == 5)
    {
      NetCoreWork.g_n_CountDown = 15;
      for (int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++)
      {
        if (NetCoreWork.g_lis_RoomMemeber[i].bUse && NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2)
        {
          NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2.g_b_AllowRun = true;

        }

      }
    }



    // At 15 the opening fades: opacity follows the countdown below 1.0, and the panel hides below
    // 0.
    if (NetCoreWork.g_n_CountDown == 15)
    {
      g_f_Open_FadeOutRate -= Time.deltaTime;
      if (g_f_Open_FadeOutRate <= 1.0f)
      {
        container4.opacity = g_f_Open_FadeOutRate;
      }
      if (g_f_Open_FadeOutRate < 0.0f)
      {
        container4.setEnabled(false);
        g_f_Open_FadeOutRate = 2.0f;
      }
    }

    // Only the host (g_n_Server 1) sends the countdown, once, when between 3 and 4 seconds have
    // accumulated, and it then leaves stage 20.
    g_fBattleStartCountDown += Time.deltaTime;
    if (g_fBattleStartCountDown >= 3.0f && g_fBattleStartCountDown < 4.0f && g_nBattleStartCountDownStage == 20 && NetCoreWork.g_n_Server == 1)
    {
      NetCoreWork.S2A_CountDown(5);
      g_nBattleStartCountDownStage = 1;

    }
  }
  private void Opening_Show()
  {
    if (container4.enabled == false)
    {
      return;
    }

    // In multiplayer Opening_Show_Multi fades the opening instead.
    if (g_nBattleStartCountDownStage == 20)
    {
      return;
    }


    g_f_Open_FadeOutRate -= Time.deltaTime;
    // Outside mode 10 the time is subtracted twice, so 2.0 reaches 0 in about 1 second instead of
    // 2.
    if ((int)XML_DB.g_lis_GV_I[(int)GV_I.GO2_mode].nValue != 10)
    {
      g_f_Open_FadeOutRate -= Time.deltaTime;
    }

    if (g_f_Open_FadeOutRate <= 1.0f)
    {
      container4.opacity = g_f_Open_FadeOutRate;
    }
    if (g_f_Open_FadeOutRate < 0.0f)
    {
      // Resets the shared countdown so ObjectiveShow starts its own 2-second fade.
      container4.setEnabled(false);
      g_f_Open_FadeOutRate = 2.0f;
    }
  }

  private void ObjectiveShow()
  {
    if (container4.enabled == true) //Opening is showing...
    {
      return;
    }

    // The objective panel exists only below mode 10 (see InitG). Once hidden, this returns early.
    if (!image21.enabled)
    {
      return;
    }
    if (g_nBattleStartCountDownStage == 20)
    {
      return;
    }

    // Reuses the countdown that Opening_Show reset to 2.0, fading the objective over about 2
    // seconds.
    g_f_Open_FadeOutRate -= Time.deltaTime;
    if (g_f_Open_FadeOutRate <= 1.0f)
    {
      image21.opacity = g_f_Open_FadeOutRate;
      label1.opacity = g_f_Open_FadeOutRate;
      label2.opacity = g_f_Open_FadeOutRate;
    }
    if (g_f_Open_FadeOutRate < 0.0f)
    {
      image21.setEnabled(false);
      label1.setEnabled(false);
      label2.setEnabled(false);
    }
  }

  public void button20_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    // Cycles 0 to 4 and back to 0. Each step adds 0.25 to the sensitivity, starting from 0.5.
    g_nRec_Sensitive++;
    if (g_nRec_Sensitive > 4)
    {
      g_nRec_Sensitive = 0;
    }
    button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);

    switch (g_nRec_Sensitive)
    {
      case 0: g_scpt_PlayerAI.g_f_Sensitive = 0.5f; break;
      case 1: g_scpt_PlayerAI.g_f_Sensitive = 0.75f; break;
      case 2: g_scpt_PlayerAI.g_f_Sensitive = 1.0f; break;
      case 3: g_scpt_PlayerAI.g_f_Sensitive = 1.25f; break;
      case 4: g_scpt_PlayerAI.g_f_Sensitive = 1.50f; break;

    }
  }


  #region "FB UploadPhoto V6"


  private void Publish_Image_On_Facebook()
  {
    string ss = Application.persistentDataPath + "/" + screenshotFilename;
    Texture2D tex = null;


    // Loads the screenshot written by the capture. LoadImage resizes the 2x2 texture to the file's
    // size.
    byte[] bytes = File.ReadAllBytes(ss);
    tex = new Texture2D(2, 2);
    tex.LoadImage(bytes);


    cdo_fb_work.Act_Post_Image(tex);
  }
  #endregion


  #region "FB Tools Functions"

  private void Checking_FB_UserInfo()
  {


  }
  #endregion

  public void button22_ClickUp(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    // Cycles 0 and 1, and passes the value on to the player's tank.
    g_nSet_Accelero_Axis_Swap++;
    if (g_nSet_Accelero_Axis_Swap > 1)
    {
      g_nSet_Accelero_Axis_Swap = 0;
    }
    button22.label.text = XML_Get_ITEM_Text("button22", g_nSet_Accelero_Axis_Swap);

    g_scpt_PlayerAI.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap;
  }

  public void button24_ClickDown(iGUIButton caller)
  {
  }

  public void button25_ClickDown(iGUIButton caller)
  {
    // Sky target, long range: rocket kind 3 (see Act_Missile_KeyDown).
    Act_Missile_KeyDown(1, 1);
  }

  public void button26_ClickDown(iGUIButton caller)
  {
    // Ground target, long range: kind 2.
    Act_Missile_KeyDown(0, 1);
  }

  public void button27_ClickDown(iGUIButton caller)
  {
    // Sky target, anti-missile: kind 5.
    Act_Missile_KeyDown(1, 2);
  }

  public void button28_ClickDown(iGUIButton caller)
  {
    // Ground target, anti-missile: kind 4.
    Act_Missile_KeyDown(0, 2);
  }

  public void button19_ClickDown(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    container7.setEnabled(false);
  }

  //*****************************************************
  //@MethodName : Items_Display
  //@Desc       : 
  //@Parm       : 
  private void Items_Display()
  {
    image35.image = Resources.Load("shop/bonus_nitro") as Texture;
    // Icon paths encode weapon category, slot and the equipped level of the selected car, as
    // "weap/weap_<category>_<slot>_<level>".
    image54.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Gun + "_B") as Texture;
    image38.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Mine) as Texture;

    image81.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Ground) as Texture;
    image82.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_SRKM_Sky) as Texture;
    image83.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Ground) as Texture;
    image84.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_LRKM_Sky) as Texture;
    image85.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Ground) as Texture;
    image86.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nWD_L_Rocket_AntiM_Sky) as Texture;

    int nTmp;
    // Each label shows the item name, its bonus from g_lis_BaseValue_I, and the current stock.
    // Some stocks come straight from GV_I, others from this scene's fields.
    string strunit = XML_Get_ITEM_Text("label25", 1);
    nTmp = (int)XML_DB.g_lis_BaseValue_I[13].nValue;
    label25.label.text = XML_Get_ITEM_Text("label25", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + XML_DB.g_lis_GV_I[2].nValue + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[14].nValue;
    label26.label.text = XML_Get_ITEM_Text("label26", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Mine + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[15].nValue;
    label27.label.text = XML_Get_ITEM_Text("label27", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + XML_DB.g_lis_GV_I[1].nValue + " ]";

    nTmp = (int)XML_DB.g_lis_BaseValue_I[16].nValue;
    label54.label.text = XML_Get_ITEM_Text("label54", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + XML_DB.g_lis_GV_I[3].nValue + " ]";

    nTmp = (int)XML_DB.g_lis_BaseValue_I[17].nValue;
    label55.label.text = XML_Get_ITEM_Text("label55", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Missile_SRAM_S + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[18].nValue;
    label56.label.text = XML_Get_ITEM_Text("label56", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Missile_LRCM_G + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[19].nValue;
    label57.label.text = XML_Get_ITEM_Text("label57", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Missile_LRCM_S + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[20].nValue;
    label58.label.text = XML_Get_ITEM_Text("label58", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Missile_AMM_G + " ]";
    nTmp = (int)XML_DB.g_lis_BaseValue_I[21].nValue;
    label59.label.text = XML_Get_ITEM_Text("label59", 0) + " (+" + nTmp + ")" + "\n" + "[ " + strunit + ": " + g_nRec_Item_Missile_AMM_S + " ]";


  }

  public void button29_ClickDown(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    container7.setEnabled(true);
    // Clears any enlarged icon before filling the panel.
    Items_Image_Reset();
    Items_Display();

  }

  private void Save_Weapon()
  {
    // The weapon stock InitG read, back into the saved values.
    XML_DB.g_lis_GV_I[4].nValue = g_nRec_Item_Mine;
    // Must run before every scene change that keeps progress: quit, restart, next and the final
    // scene all call it.
    XML_DB.g_lis_GV_I[10].nValue = g_nRec_Item_Gun_S;
    XML_DB.g_lis_GV_I[5].nValue = g_nRec_Item_Missile_SRAM_S;
    XML_DB.g_lis_GV_I[6].nValue = g_nRec_Item_Missile_LRCM_G;
    XML_DB.g_lis_GV_I[7].nValue = g_nRec_Item_Missile_LRCM_S;
    XML_DB.g_lis_GV_I[8].nValue = g_nRec_Item_Missile_AMM_G;
    XML_DB.g_lis_GV_I[9].nValue = g_nRec_Item_Missile_AMM_S;
    XML_DB.GV_Save();
  }

  private void OneDollarItemAdd()
  {
    // Saves, then shows the bought-item notice in container8.
    XML_DB.GV_Save();
    container8.setEnabled(true);

  }
  #region "In_App_Purchase"

  private void Check_IAB_Done()
  {


    if (XML_DB.g_n_PlatformID != 0) //not android
    {
      return;
    }
  }

  private void Check_IAP_AMZ_Done()
  {
    if (XML_DB.g_n_PlatformID != 4) //not amazon
    {
      return;
    }
  }

  private void Check_IAP_IOS_Done()
  {
  }
  #endregion

  private void Items_Image_Reset()
  {
    // Returns every shop icon to scale 1, so only the next choice shows enlarged.
    image35.setScale(1.0f);
    image38.setScale(1.0f);
    image54.setScale(1.0f);

    image81.setScale(1.0f);
    image82.setScale(1.0f);
    image83.setScale(1.0f);
    image84.setScale(1.0f);
    image85.setScale(1.0f);
    image86.setScale(1.0f);
  }
  /// <summary>
  /// Each shop icon handler resets the others, enlarges itself and records its index 0 to 8 in
  /// g_n_1dollarItemType.
  /// </summary>
  public void image35_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image35.setScale(1.5f);
    g_n_1dollarItemType = 0;
  }

  public void image38_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image38.setScale(1.5f);
    g_n_1dollarItemType = 1;
  }

  public void image54_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image54.setScale(1.5f);
    g_n_1dollarItemType = 2;
  }

  public void image81_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image81.setScale(1.5f);
    g_n_1dollarItemType = 3;
  }

  public void image82_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image82.setScale(1.5f);
    g_n_1dollarItemType = 4;
  }

  public void image83_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image83.setScale(1.5f);
    g_n_1dollarItemType = 5;
  }

  public void image84_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image84.setScale(1.5f);
    g_n_1dollarItemType = 6;
  }

  public void image85_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image85.setScale(1.5f);
    g_n_1dollarItemType = 7;
  }

  public void image86_Click(iGUIImage caller)
  {
    XML_DB.SndEffect_Play(0);
    Items_Image_Reset();
    image86.setScale(1.5f);
    g_n_1dollarItemType = 8;
  }

  public void button30_ClickDown(iGUIButton caller)
  {
    XML_DB.SndEffect_Play(0);
    container8.setEnabled(false);
  }
  #region "Initial Racing"
  //**************************
  private void Car_Moving()
  {


  }


  #endregion


  public void button31_ClickUp(iGUIButton caller)
  {
    // Cycles 0 and 1, then stores the value in GV_I[34] and saves at once.
    g_nAntiSlipOut++;
    if (g_nAntiSlipOut > 1)
    {
      g_nAntiSlipOut = 0;
    }


    button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);
    XML_DB.g_lis_GV_I[34].nValue = g_nAntiSlipOut;
    XML_DB.GV_Save();
  }




  private void Continue_this_mis()
  {
    // Acts only after a loss, when time is out or the player's tank is gone.
    if (g_f_BattleTime <= 0 || !g_scpt_PlayerAI)
    {
      camfollow.CamFOV = 45.0f;
      camfollow.CamViewAngle = 10.0f;

      int nIdx = gDat_Battle.g_s_nSceneID;
      int nTime = 60;

      if (nIdx >= 0 && nIdx < XML_DB.g_lis_Scene.Count)
      {
        // Adds half the scene's time, or 30 s when the scene index is out of range. For example,
        // MTime 180 gives 90. If the clock had run out it is set to that amount, otherwise the
        // amount is added.
        nTime = XML_DB.g_lis_Scene[nIdx].MTime / 2;

      }
      if (g_f_BattleTime <= 0)
      {
        g_f_BattleTime = nTime;
      }
      else
      {
        g_f_BattleTime += nTime;
      }

      // A destroyed player tank is spawned again before the enemies are retargeted below.
      if (!g_scpt_PlayerAI)
      {
        Player_Reborn();
      }

      for (int i = 0; i < g_nTotalCar; i++)
      {

        if (gobjs_Car[i])
        {
          Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
          tankAi.g_b_AllowRun = true;
          // Enemies are pointed at the player's tank in slot 0, the new one after a respawn. The
          // player's armor is refilled to g_PP_nDefend.
          if (i > 0) tankAi.g_obj_Target = gobjs_Car[0];

          if (i ==0)
          {
            tankAi.g_nArmorDefend = tankAi.g_PP_nDefend;
          }
        }
      }

      image15.setEnabled(true);

      container1.setEnabled(true);

      container2.setEnabled(false);

      g_nBattleStage = 1; //battle again

      XML_DB.g_lis_GV_I[11].nValue = 0;//from camera view

      label5.setEnabled(false);
      button23.setEnabled(false);

      // Shows again the result widgets that the loss branch hid, ready for the next result.
      label20.setEnabled(true);
      label21.setEnabled(true);
      label28.setEnabled(true);
      label8.setEnabled(true);
      image49.setEnabled(true);
      label22.setEnabled(true);


      button5.setEnabled(true); //next button


      if ((int)XML_DB.g_lis_GV_I[14].nValue == 1)
      {
        Music_Fail.Stop();
        bgmMusic.loop = true;
        bgmMusic.Play();
      }

    }
  }

  private void Player_Reborn()
  {
    GameObject carObj;

    int i;
    int nCarId;
    i = 0;
    // Respawns at the Pos0 spawn point. A missing Pos0 object makes the position read throw.
    carObj = GameObject.FindWithTag("Pos" + i.ToString());
    Vector3 pos = carObj.transform.position;
    Vector3 rotate = new Vector3(0, carObj.transform.eulerAngles.y, 0);
    Quaternion xRotation = Quaternion.Euler(rotate);
    pos.y += 1;
    nCarId = g_nCarSel;


    GameObject objCar = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nCarId].PreFabName, typeof(GameObject)) as GameObject;

    gobjs_Car[i] = Instantiate(objCar, pos, xRotation) as GameObject;


    gobjs_Car[i].name = gobjs_Car[i].name + "_ID" + i.ToString() + "_";
    if (i == 0)
    {
      gobjs_Car[i].name += "Player";
    }


    Tank_AI tankAi = gobjs_Car[i].GetComponent<Tank_AI>();
    g_scpt_PlayerAI = tankAi;
    tankAi.g_n_NavCubeID = i;
    tankAi.g_n_CreateID = i;
    tankAi.g_b_AllowRun = true;



    tankAi.g_bPLayerControl = true;
    tankAi.g_nPlayerControlType = 1;
    progressBar1.value = progressBar1.max;

    tankAi.g_n_CS0_Barrel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Barrel;
    tankAi.g_n_CS1_Turret = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Turret;
    tankAi.g_n_CS2_Armor = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Armor;
    tankAi.g_n_CS3_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Engine;
    tankAi.g_n_CS4_Tracks = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)eGV_I.Sel_Car].nValue].nL_Tracks;
    // Consumables come from GV_I[70] to GV_I[72], which Result_Mode updated from the old tank.
    tankAi.g_n_CS5_health = (int)XML_DB.g_lis_GV_I[70].nValue;
    tankAi.g_n_CS6_airbomb = (int)XML_DB.g_lis_GV_I[71].nValue;
    tankAi.g_n_CS7_tankbomb = (int)XML_DB.g_lis_GV_I[72].nValue;
    tankAi.g_n_Health_Lv = (int)XML_DB.g_lis_GV_I[73].nValue;
    tankAi.g_n_AirBomb_Lv = (int)XML_DB.g_lis_GV_I[74].nValue;
    tankAi.g_n_TankBomb_Lv = (int)XML_DB.g_lis_GV_I[75].nValue;
    // Must follow the part fields, as in Create_Cars.
    tankAi.Update_Inside_Property();

    camfollow f = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
    f.target = gobjs_Car[0].transform;
  }

  private void Check_Admob_Click()
  {
    // Ignored while the Next-round ad flow (g_n_AdvShow) is active.
    if (g_n_AdvShow > 0)
    {
      return;
    }
    bool bShowOK = false;
    // On platform 2 either the leave-app flag or the interstitial state -1 counts as a return from
    // an ad. Other platforms need the leave-app flag. All platforms require the resume time to be
    // after the pause time.
    if (XML_DB.g_n_PlatformID == 2)
    {
      if (cdo_adv_work.g_n_InterLeaveApp == 1 || cdo_adv_work.g_n_InterPresentScreen == -1)
      {
        if (cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
        {
          bShowOK = true;
        }
      }
    }
    else
    {
      if (cdo_adv_work.g_n_InterLeaveApp == 1 && cdo_adv_work.g_l_time_app_resume > cdo_adv_work.g_l_time_app_pause)
      {
        bShowOK = true;
      }
    }

    if (bShowOK)
    {
      // Marks this ad return as handled so it is not processed twice.
      cdo_adv_work.g_n_InterLeaveApp = 2;
      cdo_adv_work.g_n_InterPresentScreen = 0;

      int nDelayLimit = 15;
      // Staying away 15 or more units of the resume and pause times continues the mission. A
      // shorter stay offers the button again with its SEQ 1 text.
      if ((cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause) >= nDelayLimit)
      {
        label5.setEnabled(false);
        button23.setEnabled(false);

        Continue_this_mis();
      }
      else
      {
        label5.setEnabled(true);
        button23.setEnabled(true);
        button23.label.text = XML_Get_ITEM_Text("button23", 1);
      }


    }
  }

  public void image41_Click(iGUIImage caller)
  {

  }

  public void image42_Click(iGUIImage caller)
  {

  }
  public void image56_Click(iGUIImage caller)
  {

  }

  public void image79_Click(iGUIImage caller)
  {

  }

  public void image58_Click(iGUIImage caller)
  {

  }
}
