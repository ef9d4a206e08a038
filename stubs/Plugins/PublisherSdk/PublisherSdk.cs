// Stand-in for the publisher SDKs (SochoSdk, CytarenSdk, MoreGames): the interstitial and more-games screens are the prefabs "SdkInterstitial" and "SdkMoreGames" (no games listed); a rewarded video prints "video" and runs its callback.
using System;
using UnityEngine;

public static class SochoSdk
{
	public static void PlayVideo(Action onFinished)
	{
		Engine.Print("video");
		if (onFinished != null) onFinished();
	}
}

public class CytarenSdk
{
	public static readonly CytarenSdk Instance = new CytarenSdk();
	static GameObject interstitial;
	internal static GameObject moreGames;
	public void ShowInterstitial() { interstitial = Show(interstitial, "SdkInterstitial"); }
	public void OpenMoreGame() { moreGames = Show(moreGames, "SdkMoreGames"); }

	// The screen, made from its prefab the first time in a scene, is shown on top.
	static GameObject Show(GameObject screen, string prefab)
	{
		if (screen == null) screen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
		screen.SetActive(true);
		return screen;
	}
}

public class MoreGames
{
	public static readonly MoreGames Instance = new MoreGames();
	public static int count = 0;
	public Texture[] big_sprite = new Texture[3];
	public Texture GetBannerIconTexture(int index) { return null; }
	public string GetBannerTitle(int index) { return ""; }
	public Texture GetNormalIconTexture(int index) { return null; }
	public string GetMoreGameTitle(int index) { return ""; }
	public string GetMoreGameDes(int index) { return ""; }
	public void ClickSpecialUrl(int index) {}
	public void ClickUrl(int index) {}
	public void CloseMoreGames() { if (CytarenSdk.moreGames != null) CytarenSdk.moreGames.SetActive(false); }
}
