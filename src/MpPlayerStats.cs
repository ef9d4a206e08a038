using UnityEngine;

/// <summary>
/// Holds one multiplayer player's id and the labels for name and money.
/// </summary>
public class MpPlayerStats : MonoBehaviour {

	public string id;
	/// <summary>
	/// Headers
	/// </summary>
	public UILabel username, money;
}
