// Stand-in for Prime31 Facebook (Android): login makes the local user "Player" (id "local"); the invite dialog opens its link and succeeds.
using System;
using UnityEngine;

namespace Prime31
{
	public static class FacebookAndroid
	{
		static bool session;
		public static void init(bool printKeyHash) {}
		public static bool isSessionValid() { return session; }
		/// <summary>
		/// This opens the session at once and ignores the permissions, unlike Prime31, which logs
		/// in through the Facebook SDK.
		/// </summary>
		public static void loginWithReadPermissions(params string[] permissions)
		{
			session = true;
			FacebookManager.SessionOpened();
		}
		public static void showAppInviteDialog(string appLinkUrl)
		{
			Application.OpenURL(appLinkUrl);
			FacebookManager.ShareSucceeded("local");
		}
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<string> shareDialogSucceededEvent;
		internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
		internal static void ShareSucceeded(string postId) { if (shareDialogSucceededEvent != null) shareDialogSucceededEvent(postId); }
	}

	public class Facebook
	{
		public static readonly Facebook instance = new Facebook();
		public void getMe(Action<string, FacebookMeResult> completionHandler)
		{
			completionHandler(null, new FacebookMeResult { id = "local", name = "Player", email = "" });
		}
	}

	public class FacebookMeResult
	{
		public string id, name, email;
	}
}
