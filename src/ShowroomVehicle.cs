/*
 * Holds four Inspector values and, on start, writes Level's licence plate text onto the plate.
 */
using UnityEngine;

public class ShowroomVehicle : MonoBehaviour
{
	public int hp;
	public int torque;
	public int weight;
	public string traction;
	public TextMesh numberplate_text;

	private void Start () {
		numberplate_text.text = Level.GetLicensePlateText();
	}
}
