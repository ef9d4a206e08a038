// Job 11: rewards and social: pages opened for 5 gold each, rate, rewarded videos, Facebook login and invite (+10 gold), share to unlock vehicle 1.
using UnityEngine;
using Xunit;

public class Job11_Rewards : Play
{
	[Fact]
	public void RewardsAndSocial()
	{
		Do("wait 3", "click like_fb", "click subscribe_youtube", "click follow_google", "click rate", "click watch_rewarded", "click freeGold");
		Assert.Contains("open URL https://www.facebook.com/examplestudio\nopen URL http://www.youtube.com/user/ExampleStudio\nopen URL https://plus.google", printed.ToString().Replace("\r", ""));
		Assert.Equal("25", Label("val_coins"));
		Assert.Equal("12,000", Label("val_money"));
		Assert.Null(GameObject.Find("giftbox"));

		Do("click invite_friend");
		Assert.Equal("Player", Label("first_name"));
		Assert.Equal("25", Label("val_coins"));
		Do("click invite_friend");
		Assert.Equal("35", Label("val_coins"));

		Do("click garage", "click next_veh", "click next_veh", "click next_veh", "click share_to_unlock", "wait 1");
		Assert.Equal(1, Level.GetPurchasedVehicle(1, 0));
		Assert.Equal("Unlocked", Label("val_xptounlock"));
	}
}
