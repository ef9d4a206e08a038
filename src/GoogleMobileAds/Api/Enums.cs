/*
 * Gender values for ad requests, and one native ad type.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown, Male, Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }

}
