/*
 * Callback shapes, banner sizes and a settings contract for passing Audience Network ad events
 * between native code and Unity. Each public callback takes either nothing or an error string.
 * Each internal callback of the same family takes the same arguments with an int uniqueId in
 * front.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBNativeAdBridgeCallback ();

    public delegate void FBNativeAdBridgeErrorCallback (string error);

    public delegate void FBInterstitialAdBridgeCallback ();

    public delegate void FBInterstitialAdBridgeErrorCallback (string error);

    public delegate void FBAdViewBridgeCallback ();

    public delegate void FBAdViewBridgeErrorCallback (string error);

    /// <summary>
    /// Reports the outcome of a validation as a single success flag.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback (bool success);

    internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);

    internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);

    internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);

    internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);

    internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

    /// <summary>
    /// The numbers in the names are heights: 50, 90, and a rectangle 250 high.
    /// </summary>
    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250,
    };

    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }
}
