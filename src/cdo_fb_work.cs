using UnityEngine;
using Facebook;

/// <summary>
/// The game's Facebook wrapper over the sign-in SDK: the user's id, sharing a story about the game and posting a
/// picture. Callers poll its static state.
/// </summary>
public class cdo_fb_work {

	public static string g_str_User_ID = string.Empty;
	//1 once a picture has been posted; the caller sets 2 once handled.
	public static int g_n_imagepost = 0;
	//1 when a picture post failed; the caller sets 10 once handled.
	public static int g_n_imagepostfail = 0;
	//1 when signing in failed.
	public static int g_n_loginFail = 0;
	//1 once a story has been shared; the caller sets 2 once handled.
	public static int g_n_storypost = 0;

	//Signs the user in if nobody is, and takes the user's id.
	public static void Act_LoadUserData()
	{
		if (!FB.IsLoggedIn)
		{
			FB.LogIn(bOK => g_n_loginFail = bOK ? 0 : 1);
		}
		if (FB.IsLoggedIn)
		{
			g_str_User_ID = FB.UserId;
		}
	}

	public static bool Act_Check_Valid_ID()
	{
		return !string.IsNullOrEmpty(Act_Get_ID());
	}

	public static string Act_Get_ID()
	{
		return FB.IsLoggedIn ? FB.UserId : string.Empty;
	}

	public static void Act_Logout()
	{
		FB.LogOut();
		g_str_User_ID = string.Empty;
	}

	//Shares a story about the game, signing in first if needed. 0 google, 2 ios, 4 amazon.
	public static void ShareMessage(int nPlatformID)
	{
		Act_LoadUserData();
		FB.ShareStory("Tank battle " + nPlatformID, bOK => { if (bOK) g_n_storypost = 1; });
	}

	public static void Act_Post_Image(Texture2D tex)
	{
		Act_LoadUserData();
		FB.PostPicture(tex != null ? tex.EncodeToPNG() : null, "Tank battle", bOK =>
		{
			if (bOK)
			{
				g_n_imagepost = 1;
			}
			else
			{
				g_n_imagepostfail = 1;
			}
		});
	}
}
