using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad wrapper: a banner and an interstitial over the ad SDK. Callers poll its static state.
/// It lives on a persistent object of the splash scene, which counts the reload time and records when the app
/// goes to the background and comes back (in seconds).
/// </summary>
public class cdo_adv_work : MonoBehaviour {

	//1 once an interstitial has loaded; a closed one is followed by a freshly loaded one.
	public static int g_n_InterReceive = 0;
	//1 while an interstitial is on screen, -1 once it has been closed, 0 when handled.
	public static int g_n_InterPresentScreen = 0;
	//1 when the user left the app through the interstitial; callers set 0 or 2 once handled.
	public static int g_n_InterLeaveApp = 0;
	//1 while the banner is shown.
	public static int g_n_BannerShow = 0;
	//1 when the user left the app through the banner; callers set 2 once handled.
	public static int g_n_BannerLeaveApp = 0;
	//1 when banners may be shown.
	public static int g_n_AllowBannerShow = 0;
	//Seconds since start when the app went to the background and when it came back.
	public static long g_l_time_app_pause = 0;
	public static long g_l_time_app_resume = 0;
	//Seconds since the interstitial state was last reset.
	public static float g_f_Time2ReloadInterAdv = 0.0f;

	private static BannerView g_banner;
	private static InterstitialAd g_inter;
	private static bool g_b_ShowWhenLoaded = false;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	//An interstitial is loaded from the start, so a lost battle can offer one.
	void Start()
	{
		Act_Load_InterAd();
	}

	void Update()
	{
		g_f_Time2ReloadInterAdv += Time.deltaTime;
	}

	void OnApplicationPause(bool bPause)
	{
		if (bPause)
		{
			g_l_time_app_pause = (long)Time.realtimeSinceStartup;
		}
		else
		{
			g_l_time_app_resume = (long)Time.realtimeSinceStartup;
		}
	}

	public static void Act_Load_Banner()
	{
		if (g_banner == null)
		{
			g_banner = new BannerView();
			g_banner.OnLeftApplication += () => g_n_BannerLeaveApp = 1;
		}
		g_banner.Load();
	}

	public static void Act_Show_Banner()
	{
		if (g_banner == null || g_n_AllowBannerShow != 1)
		{
			return;
		}
		g_banner.Show();
		g_n_BannerShow = 1;
	}

	public static void Act_Hide_Banner()
	{
		if (g_banner != null)
		{
			g_banner.Hide();
		}
		g_n_BannerShow = 0;
	}

	public static void Act_Load_InterAd()
	{
		if (g_inter != null && g_inter.IsLoaded)
		{
			return;
		}
		g_n_InterReceive = 0;
		g_inter = new InterstitialAd();
		g_inter.OnLoaded += Inter_Loaded;
		g_inter.OnOpened += () => g_n_InterPresentScreen = 1;
		g_inter.OnClosed += () => { g_n_InterPresentScreen = -1; Act_Load_InterAd(); };
		g_inter.OnLeftApplication += () => g_n_InterLeaveApp = 1;
		g_inter.Load();
	}

	private static void Inter_Loaded()
	{
		g_n_InterReceive = 1;
		if (g_b_ShowWhenLoaded)
		{
			g_b_ShowWhenLoaded = false;
			Act_Show_InterAd();
		}
	}

	//A new interstitial round: the earlier round's flags are cleared and an ad is loaded if none is ready.
	public static void Act_Start_InterAd()
	{
		g_n_InterLeaveApp = 0;
		g_n_InterPresentScreen = 0;
		g_f_Time2ReloadInterAdv = 0.0f;
		Act_Load_InterAd();
	}

	public static void Act_Show_InterAd()
	{
		if (g_inter == null || !g_inter.IsLoaded)
		{
			return;
		}
		Act_Hide_Banner();
		g_inter.Show();
	}

	public static void Act_LoadShow_InterAd()
	{
		g_b_ShowWhenLoaded = true;
		Act_Load_InterAd();
		if (g_inter.IsLoaded && g_b_ShowWhenLoaded)
		{
			g_b_ShowWhenLoaded = false;
			Act_Show_InterAd();
		}
	}
}
