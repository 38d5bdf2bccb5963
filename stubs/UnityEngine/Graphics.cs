// Stand-ins for Unity's rendering, audio and physics types: plain holders of the values the game sets, with
// no rendering, sound or collision. A texture encodes to a real PNG of its size, blank.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 640 by 960 screen in this stub, unlike Unity, where Screen.width and
		/// Screen.height give the real size of the screen or window.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	public static class LayerMask
	{
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "GUI", "3D" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public bool orthographic, hdr;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get { return Engine.sceneObjects.Where(g => g.active && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, where Render draws the camera's view into its
		/// target.
		/// </summary>
		public void Render() { }
		// An orthographic mapping between the world and the screen around the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// The mapping always treats the camera as orthographic and ignores rect and the
			// projection, even when orthographic is false, unlike Unity.
			Vector3 p = transform.InverseTransformPoint(position);
			float unit = Screen.height / (2f * orthographicSize);
			return new Vector3(Screen.width / 2f + p.x * unit, Screen.height / 2f + p.y * unit, p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = Screen.height / (2f * orthographicSize);
			return transform.TransformPoint(new Vector3((position.x - Screen.width / 2f) / unit, (position.y - Screen.height / 2f) / unit, position.z));
		}
		// The viewport (x, y, width, height as fractions of the screen) and the orthographic size.
		internal override string Describe() { return string.Format("Camera rect ({0:F2}, {1:F2}, {2:F2}, {3:F2}) size {4:F2}", rect.x, rect.y, rect.width, rect.height, orthographicSize); }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, unlike Unity, which gives null when no shader
		/// has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
		public Material() { }
		public void SetColor(string propertyName, Color color) { }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }

	public class Texture : Object
	{
		public int width { get; protected set; } = 1;
		public int height { get; protected set; } = 1;
		public int anisoLevel;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>
		/// Copies no pixels in this stub, unlike Unity, which reads them from the active render
		/// target.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply(bool updateMipmaps) { }

		// A PNG of the texture's size, every pixel black: nothing was rendered into it.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = 0; y < height; y++) raw.Write(new byte[1 + width * 3], 0, 1 + width * 3);
			var zipped = new MemoryStream();
			using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;   // bits per channel
			header[9] = 2;   // RGB
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", zipped.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BigEndian(byte[] to, int at, int value)
		{
			for (int i = 0; i < 4; i++) to[at + i] = (byte)(value >> (24 - 8 * i));
		}
		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			png.Write(head, 0, 8);
			png.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			png.Write(tail, 0, 4);
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
		/// <summary>
		/// The same array as materials in this stub, unlike Unity, where materials gives
		/// per-renderer copies and sharedMaterials the shared ones.
		/// </summary>
		public Material[] sharedMaterials { get { return materials; } }
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public int cullingMask = -1;
		public LightType type = LightType.Point;
	}

	public class LightmapData
	{
		public Texture2D lightmapFar, lightmapNear;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
	}

	public class AudioClip : Object { }

	// No sound is played: a source only keeps its clip and whether it plays.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		internal bool isPlaying;
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		internal override string Describe() { return "AudioSource" + (isPlaying ? " playing " + clip.name : ""); }
	}

	public class AudioListener : Behaviour { }

	public class GUISkin : Object { }

	public class GUIText : Behaviour
	{
		public string text;
		internal override string Describe() { return "GUIText \"" + text + "\""; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
