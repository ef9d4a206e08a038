// Job 25: penalties as Vehicle codes them: crashes (traffic, bike, pedestrian), every 11th red-light exit.
using System.Linq;
using UnityEngine;
using Xunit;

public class Job25_Penalties : OnMap
{
	[Fact]
	public void CrashesCostMoneyAndShowPopup()
	{
		Career();
		AI_Car car = Object.FindObjectsOfType<AI_Car>().First(c => c.transform.position.x < 0);
		car.transform.position = new Vector3(0, 0, 25);
		Do("press accelerate", "wait 4", "release accelerate");
		Assert.Equal("Crashed -100$", Label("txt_popup"));
		Assert.Equal(9900, Level.GetMoney());
		BikeRider bike = Object.FindObjectOfType<BikeRider>();
		MoveTo(bike.transform.position.z, bike.transform.position.x);
		Do("wait 4");
		Assert.Equal("Crashed -250$", Label("txt_popup"));
		Assert.Equal(9650, Level.GetMoney());
		Assert.True(bike.rider_ragdoll.activeSelf);
		AI_Human h = Waving;
		MoveTo(h.transform.position.z, h.transform.position.x);
		Do("wait 4");
		Assert.Equal("Crashed -500$", Label("txt_popup"));
		Assert.Equal(9150, Level.GetMoney());
		Assert.True(h.hit);
		MoveTo(1500);
		Do("wait 8");
		Assert.True(bike.gameObject.activeSelf);
		Assert.Equal(bike.transform, bike.rider_ragdoll.transform.parent);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, bike.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void EveryEleventhRedLightExitShowsNotice()
	{
		Career();
		HoldRed("semafor");
		for (int i = 1; i <= 11; i++)
		{
			Assert.Null(Label("txt_popup"));
			MoveTo(70);
			Do("wait 0.1");
			MoveTo(90);
			Do("wait 0.1");
		}
		Do("wait 3");
		Assert.Equal("Red light crossing!", Label("txt_popup"));
		Assert.Equal(10000, Level.GetMoney());
	}
}
