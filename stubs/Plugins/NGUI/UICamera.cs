// Stand-in for the NGUI plug-in: UICamera (the selected and hovered objects; the host sends the input messages).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject, hoveredObject;
}
