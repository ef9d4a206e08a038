/*
 * Keeps tags on several box colliders in line with whether `human`'s position lies inside their
 * world-space axis-aligned bounds, checked every LateUpdate. Hit turns the human into a ragdoll by
 * disabling its main collider and letting child rigidbodies simulate. It also halts its spline
 * path and animation.
 */
using UnityEngine;

public class TrecerePietoni : MonoBehaviour
{
	public Animation anim;

	public GameObject human;

	public SWS.splineMove path_script;

	public BoxCollider trigger_masini;

	public BoxCollider trigger_om;

	public BoxCollider traffic_stop_0;

	public BoxCollider traffic_stop_1;

	public Collider main_human_collider;

	private void Start()
	{
		SetRagdoll(false);
		// `trigger_masini` is only used as a region test; its tag is not set again here.
		trigger_masini.GetComponent<Collider>().tag = "Untagged";
		anim.Play();
	}

	private void LateUpdate()
	{
		// Presence inside `trigger_masini` sets the tag on `trigger_om`, not on itself.
		if (trigger_masini.bounds.Contains(human.transform.position))
		{
			trigger_om.tag = "trecere_pietoni";
		}
		else
		{
			trigger_om.tag = "Untagged";
		}
		// Each stop box is tagged only while the human stands inside that box.
		if (traffic_stop_0.bounds.Contains(human.transform.position))
		{
			traffic_stop_0.tag = "traffic_stop_trecere";
		}
		else
		{
			traffic_stop_0.tag = "Untagged";
		}
		if (traffic_stop_1.bounds.Contains(human.transform.position))
		{
			traffic_stop_1.tag = "traffic_stop_trecere";
		}
		else
		{
			traffic_stop_1.tag = "Untagged";
		}
	}

	public void Hit()
	{
		main_human_collider.enabled = false;
		SetRagdoll(true);
		if (path_script)
		{
			path_script.Pause(0f);
		}
		anim.Stop();
	}

	public void SetRagdoll(bool on)
	{
		// The flag is inverted because kinematic bodies ignore physics: SetRagdoll(true) makes
		// every child body non-kinematic.
		on = !on;
		Rigidbody[] rigidbodies = human.GetComponentsInChildren<Rigidbody>();
		int i = 0;
		while (true)
		{
			if (i < rigidbodies.Length)
			{
				rigidbodies[i].isKinematic = on;
				i++;
				continue;
			}
			break;
		}
	}
}
