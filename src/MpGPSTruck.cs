/*
 * Copies the material on Awake so edits to my_mat affect only this renderer.
 */
using UnityEngine;

public class MpGPSTruck : MonoBehaviour {

	public MeshRenderer rend;
	public Material mat;
	[HideInInspector]
	public Material my_mat;

	private void Awake() {
		my_mat = new Material(mat);
		rend.material = my_mat;
	}
}
