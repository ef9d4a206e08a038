// Job 33: paint colours by id and from hex, a tuning part's price label and swatch colour, level star XP thresholds.
using System;
using UnityEngine;
using Xunit;

public class Job33_Helpers
{
	[Fact]
	public void PaintsPartsAndStars()
	{
		Assert.Equal((Color)new Color32(0xF5, 0x1D, 0x1D, 255), VehiclePaints.GetColorByID(3));
		Assert.Equal(133 / 255f, VehiclePaints.HexToColor("858585").g, 4);
		Assert.Equal(Color.white, VehiclePaints.GetColorByID(15));
		Assert.Equal(Color.white, VehiclePaints.GetColorByID(-1));
		Assert.ThrowsAny<Exception>(() => VehiclePaints.HexToColor("FFF"));

		GameObject g = new GameObject("part");
		g.SetActive(false);
		TuningPart p = g.AddComponent<TuningPart>();
		p.price = 1500;
		p.part_id = 12;
		p.price_val = g.AddComponent<UILabel>();
		p.paint_texture = g.AddComponent<UISprite>();
		g.SetActive(true);
		Assert.Equal("1500 €", p.price_val.text);
		Assert.Equal(VehiclePaints.GetColorByID(12), p.paint_texture.color);

		int[] xp = LevelStars.GetXP(2, 7);
		Assert.Equal(new[] { 1000, 2000, 3000 }, xp);
		xp[0] = 0;
		Assert.Equal(new[] { 1000, 2000, 3000 }, LevelStars.GetXP(-1, 99));
	}
}
