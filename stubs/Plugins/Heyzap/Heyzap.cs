// Stand-in for Heyzap ads: nothing is shown; a rewarded video is always available and prints "video".
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) {}
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch() {}
		public static bool IsAvailable() { return true; }
		public static void Show() { Engine.Print("video"); }
	}
}
