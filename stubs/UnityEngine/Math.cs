// Part of the stand-in for the Unity engine (not the real engine): vectors, rotations, colours, Mathf, Random and Time.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public Vector2 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);

		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

		public static Vector2 operator *(float d, Vector2 a) => a * d;

		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

		// Equal when closer than 1e-5, as in Unity.
		public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;

		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

		public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;

		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;

		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1})");
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 right => new Vector3(1f, 0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this / m : zero;
			}
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		/// <summary>
		/// Unity's Vector3.Scale and Vector3.Cross are public; these two are internal here, so only
		/// code in this assembly can call them.
		/// </summary>
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		internal static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		// Equal when closer than 1e-5, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;

		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;

		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion
	{
		const double Rad = Math.PI / 180.0;
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Degrees; applied about z, then x, then y, as in Unity.
		public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);

		static Quaternion Axis(Vector3 a, float degrees)
		{
			float s = (float)Math.Sin(degrees * Rad / 2), c = (float)Math.Cos(degrees * Rad / 2);
			return new Quaternion(a.x * s, a.y * s, a.z * s, c);
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 k = forward.normalized;
			if (k == Vector3.zero)
			{
				return identity;
			}
			Vector3 i = Vector3.Cross(upwards, k).normalized, j = Vector3.Cross(k, i);
			// The rotation whose matrix has the columns i, j, k.
			float t = i.x + j.y + k.z, s;
			if (t > 0f)
			{
				s = (float)Math.Sqrt(t + 1f) * 2f;
				return new Quaternion((j.z - k.y) / s, (k.x - i.z) / s, (i.y - j.x) / s, s / 4f);
			}
			if (i.x > j.y && i.x > k.z)
			{
				s = (float)Math.Sqrt(1f + i.x - j.y - k.z) * 2f;
				return new Quaternion(s / 4f, (j.x + i.y) / s, (k.x + i.z) / s, (j.z - k.y) / s);
			}
			if (j.y > k.z)
			{
				s = (float)Math.Sqrt(1f + j.y - i.x - k.z) * 2f;
				return new Quaternion((j.x + i.y) / s, s / 4f, (k.y + j.z) / s, (k.x - i.z) / s);
			}
			s = (float)Math.Sqrt(1f + k.z - i.x - j.y) * 2f;
			return new Quaternion((k.x + i.z) / s, (k.y + j.z) / s, s / 4f, (i.y - j.x) / s);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		// Euler angles in degrees, 0..360, the inverse of Euler.
		internal Vector3 ToEuler()
		{
			double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
			double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m20 = 2 * (x * z - w * y), m00 = 1 - 2 * (y * y + z * z);
			double ax = Math.Asin(Math.Max(-1, Math.Min(1, -m12))), ay, az = 0;
			if (Math.Abs(m12) < 0.99999)
			{
				ay = Math.Atan2(m02, m22);
				az = Math.Atan2(m10, m11);
			}
			else
			{
				ay = Math.Atan2(-m20, m00);
			}
			return new Vector3(Deg(ax), Deg(ay), Deg(az));
		}

		static float Deg(double r) => (float)((r / Rad % 360 + 360) % 360);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public static Color black => new Color(0f, 0f, 0f, 1f);

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		// Channels 0..1 are clamped, then scaled to 0..255.
		public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));

		static byte B(float f) => (byte)Math.Round(Mathf.Clamp(f, 0f, 1f) * 255f);
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) : this()
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float x { get; set; }

		public float y { get; set; }

		public float width { get; set; }

		public float height { get; set; }
	}

	public static class Mathf
	{
		// When max < min, the lower bound wins.
		public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(value, max));

		/// <summary>
		/// For both overloads, when max &lt; min and value is above both, Unity returns max while
		/// this returns min: value 10, min 5, max 2 gives 2 in Unity and 5 here. All other inputs
		/// agree.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(value, max));

		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random r = new System.Random();

		/// <summary>
		/// Unity's float Range can return max itself; here the fraction comes from NextDouble,
		/// which stays below 1, so max is reached only through float rounding.
		/// </summary>
		public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
	}

	// Advanced by EngineHost.RunFrame, not by the wall clock.
	public static class Time
	{
		internal static double t, rt;
		internal static int frame;

		public static float deltaTime { get; internal set; }

		public static float time => (float)t;

		public static float realtimeSinceStartup => (float)rt;

		public static float timeScale { get; set; } = 1f;
	}
}
