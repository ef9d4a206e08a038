/*
 * Starts every `splineMove` in the array once; later calls do nothing because `started` stays
 * true.
 */
using SWS;
using UnityEngine;

public class Tumbleweed : MonoBehaviour
{
	public splineMove[] tumbleweeds;

	private bool started;

	public void Init()
	{
		if (!started)
		{
			for (int i = 0; i < tumbleweeds.Length; i++)
			{
				tumbleweeds[i].StartMove();
			}
		}
		started = true;
	}
}
