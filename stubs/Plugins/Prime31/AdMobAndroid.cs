// Stand-in for Prime31 AdMob (a banner shows nothing but prints "banner ad") and Prime31 Utils.logObject (a debug log).
using UnityEngine;

namespace Prime31
{
	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Engine.Print("banner ad"); }
	}

	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj); }
	}
}
