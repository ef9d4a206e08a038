/// <summary>
/// Banner size choices for AdMob ads on Android, from phone to smart banner.
/// </summary>
public enum AdMobAndroidAd
{
    phone320x50, tablet300x250, tablet468x60, tablet728x90, smartBanner
}
