// Job 10: the store asks billing; unpaid grants nothing; a purchase that succeeds grants coins (consumed), remove-ads (no banner at the next menu start) and the premium vehicle.
using System;
using System.Reflection;
using Prime31;
using UnityEngine.SceneManagement;
using Xunit;

public class Job10_Store : Play
{
	[Fact]
	public void UnpaidGrantsNothingPaidGrants()
	{
		Do("wait 3", "click getmoney", "click getcoins1", "click remove_ads", "click garage", "click next_veh", "click hypertaxi");
		Assert.Contains("banner ad", printed.ToString());
		Assert.Contains("purchase coins_1: not paid", printed.ToString());
		Assert.Contains("purchase hypertaxi: not paid", printed.ToString());
		Assert.Equal("0", Label("val_coins"));
		Assert.Equal(0, Level.GetPurchasedVehicle(7, 0));

		Action<GooglePurchase> paid = (Action<GooglePurchase>)typeof(GoogleIABManager).GetField("purchaseSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		foreach (string sku in new[] { "coins_1", "removeads", "hypertaxi" }) paid(new GooglePurchase { productId = sku });
		Assert.Equal("250", Label("val_coins"));
		Assert.Contains("consume coins_1", printed.ToString());
		Assert.Equal(1, Level.GetPurchasedVehicle(7, 0));

		printed.GetStringBuilder().Clear();
		SceneManager.LoadScene("MainMenu");
		Do("wait 1");
		Assert.Equal("250", Label("val_coins"));
		Assert.DoesNotContain("banner ad", printed.ToString());
	}
}
