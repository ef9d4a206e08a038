// Stand-in for the NGUI plug-in: HUDText of its HUD Text add-on.
using UnityEngine;

public class HUDText : MonoBehaviour
{
}
