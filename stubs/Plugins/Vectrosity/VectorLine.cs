// Stand-in for Vectrosity: a VectorLine keeps its points and owns a GameObject named after the line; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public List<Vector3> points3;
		public float capLength, textureScale = 1f;
		public bool smoothWidth, continuousTexture;
		public Material material;
		GameObject go;

		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType, Joins joins)
		{
			points3 = points;
			go = new GameObject(name);
			material = new Material(Shader.Find("Unlit/Texture"));
			material.mainTexture = texture;
		}
		public void Draw3D() {}
		public static void SetCamera3D(Camera camera) {}
		public static void Destroy(ref VectorLine line)
		{
			if (line != null) Object.DestroyImmediate(line.go);
			line = null;
		}
	}
}
