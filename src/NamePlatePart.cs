using UnityEngine;

/// <summary>
/// const text mesh for multiplayer truck
/// </summary>
public class NamePlatePart : MonoBehaviour {

	public TextMesh textmesh;

	/// <summary>
	/// To be called by parent
	/// </summary>
	/// <param name="txt">Username of the multiplayer truck</param>
	public void SetText(string txt) {
		textmesh.text = txt;
	}
}
