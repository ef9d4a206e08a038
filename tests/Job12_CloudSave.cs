// Job 12: cloud save and load: XP, money, level and owned vehicles come back from the snapshot, after a new start too; gold and money keep their own labels.
using System.IO;
using Prime31;
using Xunit;

public class Job12_CloudSave : Play
{
	[Fact]
	public void LoadRestoresWhatWasSaved()
	{
		string file = Path.Combine(Path.GetTempPath(), "snapshots-job12.txt");
		File.Delete(file);
		PlayGameServices.SnapshotsFile = file;
		Do("wait 3", "click cloud_get");
		Assert.Contains("no saved games", printed.ToString());
		Level.SetTotalXP(4500);
		Level.SetLevel(2);
		Do("click cloud_save");
		Job12_CloudSave again = new Job12_CloudSave(); // a new start, reading the same file
		PlayGameServices.SnapshotsFile = file;
		File.Delete(file);
		again.Do("wait 3");
		Level.SetMoney(7);
		Level.SetTotalXP(9000);
		Level.SetLevel(4);
		Level.SetPurchasedVehicle(3, 0, 1);
		again.Do("click cloud_get");
		Assert.Equal(new[] { 10000, 4500, 2, 0 }, new[] { Level.GetMoney(), Level.GetTotalXP(), Level.GetLevel(), Level.GetPurchasedVehicle(3, 0) });
		Assert.Equal("10,000", again.Label("val_money"));
		Assert.Equal("4,500", again.Label("val_xp"));
		Assert.Equal("0", again.Label("val_coins"));
	}
}
