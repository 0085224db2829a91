// Stand-in for the Facebook SDK (namespace Facebook, class FB) behind the game's own wrapper cdo_fb_work: no
// service is reached. Nobody is signed in until the game asks the user to sign in; then the device's account
// (DeviceAccount) signs in at once. A story share or a picture post by a signed-in user completes at once.
using System;

namespace Facebook
{
	public static class FB
	{
		/// <summary>The id of the account on this device.</summary>
		public static string DeviceAccount = "100000000000001";
		public static string UserId { get; private set; }
		public static bool IsLoggedIn => UserId != null;

		public static void LogIn(Action<bool> done)
		{
			UserId = DeviceAccount;
			done(IsLoggedIn);
		}

		public static void LogOut() => UserId = null;

		public static void ShareStory(string caption, Action<bool> done) => done(IsLoggedIn);
		public static void PostPicture(byte[] png, string caption, Action<bool> done) => done(IsLoggedIn && png != null);
	}
}
