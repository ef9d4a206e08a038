// Job 26: driving down the road: speed bump, barrier, railway crossing and its train, tumbleweed, traffic light cycle.
using SWS;
using UnityEngine;
using Xunit;

public class Job26_World : OnMap
{
	[Fact]
	public void DriveThroughTheWorldObjects()
	{
		Career();
		Barrier bar = GameObject.Find("barrier").GetComponent<Barrier>();
		CaleFerata cf = Object.FindObjectOfType<CaleFerata>();
		splineMove weed = Object.FindObjectOfType<Tumbleweed>().tumbleweeds[0];
		SemaforPart light = GameObject.Find("semafor").GetComponent<SemaforPart>();
		bool bump = false, open = false, closed = false, crossing = false, red = false;
		Do("press accelerate");
		for (int i = 0; i < 150 && Truck.position.z < 360; i++)
		{
			Do("wait 0.2");
			bump |= main.vehicle.sound_speed_bump.isPlaying;
			open |= bar.anim.IsPlaying("open slow");
			closed |= open && bar.anim.IsPlaying("close slow");
			crossing |= !cf.traffic_go && cf.dont_cross1.tag == "caleferata_stop" && cf.bell.isPlaying;
			red |= light.tag == "semaforOff";
		}
		Do("release accelerate", "press brake");
		Assert.True(bump && open && closed && crossing);
		Assert.True(weed.transform.position.x > -29);
		Vector3 train = cf.train.transform.position;
		Do("wait 13");
		Assert.True(cf.traffic_go);
		Assert.Equal("Untagged", cf.dont_cross1.tag);
		Assert.True(cf.train.transform.position.x > train.x + 100);
		Do("wait 8");
		Assert.True(cf.train == null);
		Assert.True(red && light.tag == "semaforOn");
	}
}
