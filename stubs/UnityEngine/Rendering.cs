// Stand-in for the Unity engine: rendering leaves (Renderer, Material, Texture2D, TextMesh, Camera, Light, Projector, ParticleSystem, settings, Screen, SystemInfo, GUI); they keep what they are given.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name returns a new Shader. Unity returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader; mainTexture = source.mainTexture;
		}
		public void SetColor(string name, Color value) { }
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		public bool enabled = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material
		{
			// The stored material is returned as is. In Unity, the material getter first makes a
			// per-renderer copy of the shared material.
			get { if (mats.Length == 0) mats = new[] { new Material() }; return mats[0]; }
			set { if (mats.Length == 0) mats = new[] { value }; else mats[0] = value; }
		}
		public Material[] materials { get { return (Material[])mats.Clone(); } set { mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Texture : Object
	{
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public class Texture2D : Texture
	{
		Color[] px;
		public TextureFormat format { get; private set; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.format = format; Resize(width, height); }
		public bool Resize(int width, int height) { w = width; h = height; px = new Color[width * height]; return true; }
		public Color[] GetPixels(int miplevel = 0) { return (Color[])px.Clone(); }
		public void SetPixels(Color[] colors, int miplevel = 0) { if (colors.Length == px.Length) px = (Color[])colors.Clone(); }
		public Color GetPixel(int x, int y) { return px[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		/// <summary>
		/// Nearest-pixel lookup with clamped coordinates. Unity interpolates bilinearly between
		/// neighbouring pixels.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) { return px.Length == 0 ? Color.clear : GetPixel((int)(u * width), (int)(v * height)); }
		public void Apply() { }
		// Takes the size from a PNG header; the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			// Only PNG data is accepted here. Unity's LoadImage also reads JPG.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			Resize(BE(data, 16), BE(data, 20)); return true;
		}
		static int BE(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = px[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var o = new MemoryStream();
			o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(o, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width, (byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 6, 0, 0, 0 });
			Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
			return o.ToArray();
		}
		static void Chunk(Stream o, string type, byte[] d)
		{
			var b = new byte[d.Length + 4];
			for (int i = 0; i < 4; i++) b[i] = (byte)type[i];
			d.CopyTo(b, 4);
			uint crc = 0xFFFFFFFF;
			foreach (var x in b) { crc ^= x; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
			Put(o, (uint)d.Length); o.Write(b, 0, b.Length); Put(o, ~crc);
		}
		static void Put(Stream o, uint v) { o.WriteByte((byte)(v >> 24)); o.WriteByte((byte)(v >> 16)); o.WriteByte((byte)(v >> 8)); o.WriteByte((byte)v); }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public float[] layerCullDistances = new float[32];
		public static Camera main { get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public LightShadows shadows;
	}

	public class Projector : Behaviour
	{
		public float farClipPlane = 100f;
		public int ignoreLayers;
	}

	public class ParticleSystem : Component
	{
		bool playing = true;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f;
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 here.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return Engine.SystemMemorySize; } }
		public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return selected; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
