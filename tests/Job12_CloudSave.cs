// Job 12: cloud save and load: XP, money, level and owned vehicles come back from the snapshot; gold and money keep their own labels.
using Xunit;

public class Job12_CloudSave : Play
{
	[Fact]
	public void LoadRestoresWhatWasSaved()
	{
		Do("wait 3", "click cloud_get");
		Assert.Contains("no saved games", printed.ToString());
		Level.SetTotalXP(4500);
		Level.SetLevel(2);
		Do("click cloud_save");
		Level.SetMoney(7);
		Level.SetTotalXP(9000);
		Level.SetLevel(4);
		Level.SetPurchasedVehicle(3, 0, 1);
		Do("click cloud_get");
		Assert.Equal(new[] { 10000, 4500, 2, 0 }, new[] { Level.GetMoney(), Level.GetTotalXP(), Level.GetLevel(), Level.GetPurchasedVehicle(3, 0) });
		Assert.Equal("10,000", Label("val_money"));
		Assert.Equal("4,500", Label("val_xp"));
		Assert.Equal("0", Label("val_coins"));
	}
}
