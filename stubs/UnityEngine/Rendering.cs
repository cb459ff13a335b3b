// Part of the stand-in for the Unity engine (not the real engine): meshes, textures, sprites, cameras, animators and GUI; they hold data and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];

		public int[] triangles { get; set; } = new int[0];

		public Vector2[] uv { get; set; } = new Vector2[0];

		public int vertexCount => vertices.Length;
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class MeshRenderer : Component
	{
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public sealed class Texture2D : Texture
	{
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

		public Color GetPixel(int x, int y) => pixels[y * width + x];

		// There is no graphics device to upload to.
		public void Apply()
		{
		}
	}

	public sealed class Sprite : Object
	{
		public Rect rect { get; private set; }

		public Texture2D texture { get; private set; }

		// In pixels from the rect's corner, as in Unity; Create takes it as a fraction of the rect.
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public sealed class Camera : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	// Keeps the played state, its normalized time and the parameters; the host moves the time each frame.
	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state;
		internal float time;
		// The last float parameter set is the playback multiplier.
		internal float speed = 1f;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			time = normalizedTime;
		}

		public void SetBool(string name, bool value) => parameters[name] = value;

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
			speed = value;
		}

		public void SetTrigger(string name) => parameters[name] = true;

		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;

		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, time);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state, float normalizedTime)
		{
			this.state = state;
			this.normalizedTime = normalizedTime;
		}

		public float normalizedTime { get; }

		public bool IsName(string name) => name == state;
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		// Recorded in EngineHost.GuiDraws.
		public static void DrawTexture(Rect position, Texture image) => EngineHost.GuiDraws.Add((position, image, color));
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	public static class RenderSettings
	{
		static RenderSettings() => Reset();

		public static bool fog { get; set; }

		public static Color fogColor { get; set; }

		public static float fogDensity { get; set; }

		public static FogMode fogMode { get; set; }

		public static float fogStartDistance { get; set; }

		public static float fogEndDistance { get; set; }

		// A new scene's fog settings.
		internal static void Reset()
		{
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f);
			fogDensity = 0.01f;
			fogMode = FogMode.ExponentialSquared;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
		}
	}

	public static class Screen
	{
		public static int width => 1280;

		public static int height => 720;
	}
}
