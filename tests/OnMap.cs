// Test helper for jobs 22-28: a career session on map 0 (driving popup answered), the truck placed by hand, private fields.
using System.Reflection;
using UnityEngine;

public abstract class OnMap : Play
{
	protected MainGameplay main;

	protected void Career() { Begin("click career", "click vehicle_selected", "click start_game"); }

	protected void Begin(params string[] menu)
	{
		PlayerPrefs.SetInt("drivingpopup", 1);
		Do("wait 3");
		Do(menu);
		Do("wait 6");
		main = Object.FindObjectOfType<MainGameplay>();
	}

	protected static T Get<T>(object o, string f) { return (T)o.GetType().GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

	protected AI_Human Waving { get { return Get<AI_Human>(main, "selected_human"); } }
	protected Transform Truck { get { return main.vehicle.transform; } }
	protected void MoveTo(float z, float x = 0) { Truck.position = new Vector3(x, 0, z); }

	// The traffic light NAME, turned red and held there.
	protected static SemaforPart HoldRed(string name)
	{
		SemaforPart light = GameObject.Find(name).GetComponent<SemaforPart>();
		light.isOn = false;
		light.red_time = 1000;
		return light;
	}

	protected void PickUp()
	{
		Vector3 p = Waving.transform.position;
		MoveTo(p.z, p.x - 4 * Mathf.Sign(p.x));
		for (int i = 0; i < 40 && !main.passenger_onboard; i++) Do("wait 1");
	}

	protected void DropOff()
	{
		MoveTo(main.map.finish_points[main.active_finish_point].transform.position.z - 8);
		Do("wait 4");
	}
}
