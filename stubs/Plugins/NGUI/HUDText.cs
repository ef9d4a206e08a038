// Stand-in for the NGUI plug-in: HUDText of its HUD Text add-on (keeps the last text added, symbols stripped).
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public string text = "";
	public void Add(object obj, Color c, float stayDuration) { text = obj == null ? "" : NGUIText.StripSymbols(obj.ToString()); }
}
