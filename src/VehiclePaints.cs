/*
 * Maps a numeric paint id to a Unity Color by picking a fixed six-digit hex string and parsing it
 * into red, green and blue bytes. GetColorByID chooses the string and HexToColor parses it; both
 * are static, so neither needs a component instance.
 */
using UnityEngine;

public class VehiclePaints : MonoBehaviour {
	public static Color GetColorByID(int id) {
		// Ids outside 0 to 14, negatives included, match no branch and keep this white default.
		var color = new Color(1.0f, 1.0f, 1.0f);
		
		if (id == 0) {
			color = HexToColor("FFFFFF"); // White
		} else if (id == 1) {
			color = HexToColor("050505"); // Black
		} else if (id == 2) {
			color = HexToColor("858585"); // Gray
		} else if (id == 3) {
			color = HexToColor("F51D1D"); // Red
		} else if (id == 4) {
			color = HexToColor("9E3333"); // Tomato
		} else if (id == 5) {
			color = HexToColor("73240E"); // Copper
		} else if (id == 6) {
			color = HexToColor("F2AA0F"); // Orange
		} else if (id == 7) {
			color = HexToColor("F2EE0F"); // Yellow
		} else if (id == 8) {
			color = HexToColor("95A377"); // Khaki
		} else if (id == 9) {
			color = HexToColor("A6F20C"); // Yellow Green
		} else if (id == 10) {
			color = HexToColor("0CF2B1"); // Medium Aquamarine
		} else if (id == 11) {
			color = HexToColor("62E2F0"); // Turquoise
		} else if (id == 12) {
			color = HexToColor("415CF2"); // Blue
		} else if (id == 13) {
			color = HexToColor("8541F2"); // Medium Purple
		} else if (id == 14) {
			color = HexToColor("E941F2"); // Magenta
		}
		
		return color;
	}

	public static Color HexToColor(string hex) {
		// Needs at least six hex digits and no leading '#', since Substring and byte.Parse would
		// throw otherwise.
		var r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
		var g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
		var b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
		
		// The Color32 converts implicitly to Color: "F51D1D" gives 245, 29, 29, about (0.96, 0.11,
		// 0.11).
		return new Color32(r, g, b, 255);
	}
}
