// Job 27: AI moves, stops at red and behind others, despawns far away with counts falling; night lights.
using System.Linq;
using UnityEngine;
using Xunit;

public class Job27_AI : OnMap
{
	static Rigidbody[] Stopped<T>(float z1) where T : Component
	{
		return Object.FindObjectsOfType<T>().Select(c => c.GetComponent<Rigidbody>()).Where(r => r.position.z > 50 && r.position.z < z1 && r.velocity.magnitude < 0.5f).ToArray();
	}

	[Fact]
	public void TrafficStopsAtRedLightAndDespawnsFarAway()
	{
		Career();
		SemaforPart light = HoldRed("semafor");
		AI_Human walker = Object.FindObjectsOfType<AI_Human>().First(h => h != Waving);
		Vector3 walked = walker.transform.position;
		Do("wait 12");
		Assert.True(Vector3.Distance(walked, walker.transform.position) > 5);
		Assert.False(Object.FindObjectOfType<BikeRider>().light_front.activeSelf);
		Rigidbody[] cars = Stopped<AI_Car>(95);
		Assert.Equal(4, cars.Length);
		Assert.Equal(2, cars.Count(r => r.position.z > 75 || r.position.z < 62));
		Do("wait 16");
		Rigidbody[] stopped = cars.Concat(Stopped<BikeRider>(70)).ToArray();
		Assert.Equal(6, stopped.Length);
		light.red_time = 0;
		Do("wait 4");
		Assert.True(light.isOn);
		Assert.All(stopped, r => Assert.True(r.velocity.magnitude > 1));
		main.sky_script.Cycle.Hour = 22;
		Do("wait 4");
		Tram tram = Object.FindObjectOfType<Tram>();
		Assert.True(tram.far.activeSelf && Object.FindObjectOfType<AI_Car>().headlights.activeSelf);
		Assert.True(tram.transform.position.x < -79 && tram.transform.position.z < 79);
		BikeRider bike = Object.FindObjectOfType<BikeRider>();
		Assert.True(bike.light_front.activeSelf);
		main.sky_script.Cycle.Hour = 12;
		Do("wait 4");
		Assert.False(bike.light_front.activeSelf || bike.light_rear.activeSelf);
		MoveTo(1500);
		Do("wait 5");
		Assert.Equal(main.GetComponents<AI_Traffic>().Sum(t => Get<int>(t, "totalCars")), Object.FindObjectsOfType<AI_Car>().Length);
		Assert.Equal(Get<int>(main.GetComponent<AI_BikeTraffic>(), "totalBikes"), Object.FindObjectsOfType<BikeRider>().Length);
		Assert.NotEmpty(Object.FindObjectsOfType<AI_Car>());
		Assert.All(Object.FindObjectsOfType<AI_Car>(), c => Assert.True(c.transform.position.z > 1200));
		Assert.All(Object.FindObjectsOfType<AI_Human>(), c => Assert.True(c.transform.position.z > 1200 || c == Waving));
	}

	// How far t goes in 3 s.
	float Moved(Transform t)
	{
		Vector3 p = t.position;
		Do("wait 3");
		return Vector3.Distance(p, t.position);
	}

	[Fact]
	public void TramStopsAtItsRedLightAndTramAndWalkerStopForTheTruck()
	{
		Career();
		Transform tram = Object.FindObjectOfType<Tram>().transform;
		SemaforPart light = HoldRed("tram_semafor");
		Do("wait 10");
		Assert.True(Moved(tram) < 1 && tram.position.z < 40);
		light.red_time = 0;
		Assert.True(Moved(tram) > 2);
		MoveTo(tram.position.z + 14, -40);
		Assert.True(Moved(tram) < 1);
		MoveTo(0);
		Assert.True(Moved(tram) > 2);
		Transform walker = Object.FindObjectsOfType<AI_Human>().First(h => h != Waving).transform;
		Truck.position = walker.position + walker.forward * 5;
		Assert.True(Moved(walker) < 1);
		MoveTo(0);
		Assert.True(Moved(walker) > 2);
	}
}
