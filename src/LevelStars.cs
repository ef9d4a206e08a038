/*
 * Supplies three integer values for a given map and level pair, looked up through a nested switch
 * with one inner switch per map. Every branch, including both fallback defaults, writes 1000, 2000
 * and 3000, so each call returns the same ascending triple whatever ids are passed. The class
 * holds no state, and the static method needs no instance or scene setup, so any script can call
 * it at any time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The class derives from MonoBehaviour, yet its only member is static, so callers reach it as
/// LevelStars.GetXP without attaching the component to any object.
/// </summary>
public class LevelStars : MonoBehaviour {
	/// <summary>
	/// Returns a newly allocated array on each call, so a caller that edits the values changes only
	/// its own copy and never what later calls receive. Index 0 holds the smallest value and index
	/// 2 the largest; for map 3, level 7 the trace goes through outer case 3 and inner case 7,
	/// giving {1000, 2000, 3000}.
	/// </summary>
	public static int[] GetXP(int map_id, int level_id) {
		// C# zero-fills a new array, but every path below overwrites all three slots before the
		// return, so no zero ever reaches the caller.
		int[] xps = new int[3];
		// Maps 0 through 8 each have their own inner switch; any other map id, negative or above
		// 8, goes straight to the outer default at the end.
		switch(map_id) {
		// Levels 0 through 14 are listed one by one for this map; a level id outside that range,
		// such as 15 or -1, takes the inner default, which writes the same triple.
		case 0: switch (level_id) {
				// To give one level different values, edit only its own case line. Keeping index 0
				// the lowest and index 2 the highest preserves the ascending order that every
				// other entry follows.
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				// This inner default catches any level id the map does not list, so an unknown
				// level never leaves the array unfilled.
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;
		// Map 1 mirrors map 0 case for case. The break after each inner switch is required by C#,
		// which forbids one outer case from falling through into the next.
		case 1: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		// Maps 2 to 7 repeat the same layout of fifteen explicit levels plus a default, so a
		// change meant for every map has to be made in each block, or once in a shared helper.
		case 2: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		case 3: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		case 4: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		case 5: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		case 6: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		case 7: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		// Map 8 is the last map with its own inner switch; map 9 and beyond use the outer default
		// below.
		case 8: switch (level_id) {
				case 0: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 1: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 2: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 3: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 4: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 5: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 6: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 7: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 8: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 9: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 10: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 11: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 12: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 13: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				case 14: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
				default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
			} break;

		// The outer default covers every unlisted map id and writes the same triple, so the method
		// never throws and never returns null or a partly filled array for unexpected input.
		default: xps[0] = 1000; xps[1]=2000; xps[2]=3000; break;
		}
		// The method keeps no reference to the array it returns, and no array is cached between
		// calls.
		return xps;
	}
}
