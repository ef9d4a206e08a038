// Stand-in for Google Mobile Ads: the request and event-argument types IAdLoaderClient names (nothing loads ads).
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest {}
	public class AdFailedToLoadEventArgs : EventArgs {}
	public class CustomNativeEventArgs : EventArgs {}
}
