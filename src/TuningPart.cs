/*
 * A selectable tuning option that shows its price, and an optional paint swatch, each time it is
 * enabled. Activate and Deactivate keep `active` and the checkbox visibility in step; OnPress does
 * nothing.
 */
using UnityEngine;

public class TuningPart : MonoBehaviour
{
	public int group_id;

	public int part_id;

	public int price;

	public string nameplatetext = string.Empty;

	public UILabel price_val;

	[HideInInspector]
	public bool active;

	public GameObject checkbox_on;

	public UISprite paint_texture;

	private void OnEnable()
	{
		// Shows the whole-number price followed by " €".
		price_val.text = price + " €";
		if (paint_texture)
		{
			// Swatch colour is looked up by `part_id`.
			paint_texture.color = VehiclePaints.GetColorByID(part_id);
		}
	}

	private void OnPress(bool isDown)
	{
		if (!isDown)
		{
		}
	}

	public void Activate()
	{
		active = true;
		checkbox_on.SetActive(true);
	}

	public void Deactivate()
	{
		active = false;
		checkbox_on.SetActive(false);
	}
}
