// Host content: the publisher SDK's cross-promotion screens, the prefabs "SdkInterstitial" (promo_open, promo_more_games, promo_quit, promo_close) and "SdkMoreGames" (more_games_close).
using UnityEngine;

public static class Promo
{
	public static void Register()
	{
		Engine.RegisterPrefab("SdkInterstitial", () =>
		{
			UISdkInterstitial s = Screen<UISdkInterstitial>("SdkInterstitial", "MORE GAMES?");
			On(s, "promo_open", "OpenBigURL");
			On(s, "promo_more_games", "QuitGame_BtnMoreGame");
			On(s, "promo_quit", "QuitGame_BtnYes");
			On(s, "promo_close", "QuitGame_BtnNo");
			return s.gameObject;
		});
		Engine.RegisterPrefab("SdkMoreGames", () =>
		{
			UISdkMoreGame s = Screen<UISdkMoreGame>("SdkMoreGames", "MORE GAMES");
			On(s, "more_games_close", "OnBtnCloseClick");
			return s.gameObject;
		});
	}

	// A screen with its script, placeholders and a title.
	static T Screen<T>(string name, string title) where T : MonoBehaviour
	{
		GameObject g = Build.Obj(name);
		T s = Build.Add<T>(g);
		Build.Fill(g);
		Build.Add<UILabel>(Build.Obj("title", g.transform)).text = title;
		return s;
	}

	// A button wired to a method of the screen.
	static void On(MonoBehaviour s, string name, string method) { Build.Add<UIButton>(Build.Obj(name, s.transform)).onClick.Add(new EventDelegate(s, method)); }
}
