// Stand-in for the game engine: cameras, canvases, renderers, meshes, materials, shaders, textures,
// lights, GL and Graphics. They hold the values the code sets and draw nothing.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGBA4444 = 13, DXT5 = 12 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float depth;
		public int cullingMask = -1;
		public bool orthographic;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public bool useOcclusionCulling = true;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public bool hdr;

		Rect PixelRect()
		{
			float w = targetTexture != null ? targetTexture.width : Screen.width;
			float h = targetTexture != null ? targetTexture.height : Screen.height;
			return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
		}
		// half extents of the view at distance 1 (perspective) or of the view box (orthographic)
		Vector2 HalfView()
		{
			Rect pr = PixelRect();
			float aspect = pr.height > 0f ? pr.width / pr.height : 1f;
			float hy = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(hy * aspect, hy);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfView();
			float d = orthographic || local.z == 0f ? 1f : local.z;
			float nx = local.x / (half.x * d), ny = local.y / (half.y * d);
			Rect pr = PixelRect();
			return new Vector3(pr.x + (nx * 0.5f + 0.5f) * pr.width, pr.y + (ny * 0.5f + 0.5f) * pr.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect pr = PixelRect();
			Vector2 half = HalfView();
			float nx = ((position.x - pr.x) / pr.width - 0.5f) * 2f * half.x;
			float ny = ((position.y - pr.y) / pr.height - 0.5f) * 2f * half.y;
			Quaternion rot = transform.rotation;
			if (orthographic)
				return new Ray(transform.position + rot * new Vector3(nx, ny, nearClipPlane), rot * Vector3.forward);
			Vector3 dir = rot * new Vector3(nx, ny, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public bool pixelPerfect;
		public Camera worldCamera;
		public float planeDistance = 100f;
	}

	public class Light : Behaviour
	{
		public int cullingMask = -1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
		public Bounds bounds;
		// the first material; a renderer without one gets a plain material on first read
		public Material material
		{
			// Returns the stored first material itself, so changes reach every holder of that
			// material; Unity's renderer.material instead makes a copy for this renderer on first
			// read.
			get { if (materials.Length == 0) materials = new[] { new Material(new Shader()) }; return materials[0]; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}
	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}
	public class LineRenderer : Renderer
	{
		Vector3[] positions_ = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions_, count); }
		public void SetPosition(int index, Vector3 position) { positions_[index] = position; }
		/// <summary>
		/// The colours and widths are dropped here, while Unity applies them to the drawn line.
		/// </summary>
		public void SetColors(Color start, Color end) { }
		public void SetWidth(float start, float end) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color32[] colors32 = new Color32[0];
		public int[] triangles = new int[0];
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a new shader for any name, where Unity returns null when no shader of that name
		/// exists.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Always reports success, while Unity returns false when the pass cannot be set up for
		/// drawing.
		/// </summary>
		public bool SetPass(int pass) => true;
		/// <summary>
		/// Only "_MainTex" is kept; other texture names, and every colour and float below, are
		/// dropped, whereas Unity stores them on the material.
		/// </summary>
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; }
		public void SetColor(string name, Color value) { }
		public void SetFloat(string name, float value) { }
	}

	public class Texture : Object
	{
		public int width, height;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		byte[] data_;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// The format and mipmap flag are ignored here; Unity creates the texture with them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		public void LoadRawTextureData(byte[] data) { data_ = data; }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Cubemap : Texture { }

	// immediate-mode drawing: nothing is drawn
	public static class GL
	{
		public const int LINES = 1;
		public const int QUADS = 7;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void TexCoord2(float x, float y) { }
		public static void Color(Color c) { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
	}

	public static class Graphics
	{
		public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
	}

	public class ParticleSystem : Component
	{
		// nothing is simulated: a system counts as playing for duration seconds after Play
		float end_ = float.NegativeInfinity;
		public float duration = 5f;
		public bool isPlaying => Time.time < end_;
		public void Play() { end_ = Time.time + duration; }
		public void Stop() { end_ = float.NegativeInfinity; }
		public bool IsAlive() => isPlaying;
	}

	// glyph metrics of a font
	public struct CharacterInfo
	{
		public int advance, minX, maxX, minY, maxY;
		public Vector2 uvBottomLeft, uvBottomRight, uvTopRight, uvTopLeft;
	}

	// a font without glyph images: every character is a box, half the size wide for ASCII, the full size otherwise
	public class Font : Object
	{
		public Material material = new Material(null);
		public void RequestCharactersInTexture(string characters, int size) { }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
		{
			// Every character gets a box and true, whereas Unity returns false for a character not
			// yet in the font texture.
			int w = ch < 0x80 ? size / 2 : size;
			info = new CharacterInfo { advance = w, maxX = w, maxY = size };
			return true;
		}
	}
}
