using UnityEngine;

public class Mirror : MonoBehaviour {

	public Texture exterior;
	public Texture interior;

	/// <summary>
	/// Changes between interior and exterior mirror textures
	/// </summary>
	/// <param name="on">If set to <c>true</c> use interior</param>
	public void SwitchMirrors(bool on) {
		// Renderer.material gives this object its own material instance, so other renderers are
		// untouched.
		if (on) {
			GetComponent<Renderer>().material.mainTexture = interior;
		}
		else {
			GetComponent<Renderer>().material.mainTexture = exterior;
		}
	}
}
