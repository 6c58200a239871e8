// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Matrix4x4, Rect, Color,
// Mathf, Random, Ray): only the members the game's scripts call, with real results.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Normalize()
		{
			float m = magnitude;
			if (m > 1e-5f) { x /= m; y /= m; z /= m; }
			else { x = 0; y = 0; z = 0; }
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		/// <summary>
		/// Unity rounds each part to a fixed few decimals here, while this stub prints the plain
		/// float text, so (0.125, 1, 0) comes out unrounded.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>Rotation; Euler angles in degrees are applied Z, then X, then Y, as in the engine.</summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float deg, int axis)
		{
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, c);
		}

		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 1) * Axis(x, 0) * Axis(z, 2); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			// Take the shorter way round, then normalize the straight mix.
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion r = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float m = (float)Math.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
			return new Quaternion(r.x / m, r.y / m, r.z / m, r.w / m);
		}

		/// <summary>Row-major 3x3 rotation matrix.</summary>
		internal float[] Matrix()
		{
			return new float[] {
				1 - 2 * (y * y + z * z), 2 * (x * y - w * z), 2 * (x * z + w * y),
				2 * (x * y + w * z), 1 - 2 * (x * x + z * z), 2 * (y * z - w * x),
				2 * (x * z - w * y), 2 * (y * z + w * x), 1 - 2 * (x * x + y * y) };
		}

		public Vector3 eulerAngles
		{
			get
			{
				float[] m = Matrix();
				double ex, ey, ez;
				double sx = Math.Max(-1.0, Math.Min(1.0, -m[5]));
				ex = Math.Asin(sx);
				if (Math.Abs(sx) < 0.99999)
				{
					ey = Math.Atan2(m[2], m[8]);
					ez = Math.Atan2(m[3], m[4]);
				}
				else
				{
					ey = Math.Atan2(-m[6], m[0]);
					ez = 0;
				}
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		static float Deg(double r)
		{
			double d = r * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0) d += 360.0;
			if (d > 359.9995) d = 0;
			return (float)d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float[] m = q.Matrix();
			return new Vector3(m[0] * v.x + m[1] * v.y + m[2] * v.z, m[3] * v.x + m[4] * v.y + m[5] * v.z, m[6] * v.x + m[7] * v.y + m[8] * v.z);
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// This array stays null in a default-built matrix (new Matrix4x4()), so inverse or
		/// MultiplyVector on one throws a NullReferenceException in this stub, unlike Unity, where
		/// such a matrix is all zeros and gives zero results. Only a matrix made by TRS, or
		/// inverted from one, has it set.
		/// </summary>
		float[] m; // row-major 4x4

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float[] r = q.Matrix();
			Matrix4x4 t = new Matrix4x4();
			t.m = new float[] {
				r[0] * s.x, r[1] * s.y, r[2] * s.z, pos.x,
				r[3] * s.x, r[4] * s.y, r[5] * s.z, pos.y,
				r[6] * s.x, r[7] * s.y, r[8] * s.z, pos.z,
				0, 0, 0, 1 };
			return t;
		}

		/// <summary>Gauss-Jordan inverse; a singular matrix gives all zeros.</summary>
		public Matrix4x4 inverse
		{
			get
			{
				float[] a = (float[])m.Clone();
				float[] inv = new float[16];
				for (int i = 0; i < 4; i++) inv[i * 5] = 1;
				for (int c = 0; c < 4; c++)
				{
					int p = c;
					for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[p * 4 + c])) p = r;
					if (Math.Abs(a[p * 4 + c]) < 1e-12f) { Matrix4x4 zero = new Matrix4x4(); zero.m = new float[16]; return zero; }
					for (int k = 0; k < 4; k++)
					{
						float t = a[c * 4 + k]; a[c * 4 + k] = a[p * 4 + k]; a[p * 4 + k] = t;
						t = inv[c * 4 + k]; inv[c * 4 + k] = inv[p * 4 + k]; inv[p * 4 + k] = t;
					}
					float d = a[c * 4 + c];
					for (int k = 0; k < 4; k++) { a[c * 4 + k] /= d; inv[c * 4 + k] /= d; }
					for (int r = 0; r < 4; r++)
					{
						if (r == c) continue;
						float f = a[r * 4 + c];
						for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[c * 4 + k]; inv[r * 4 + k] -= f * inv[c * 4 + k]; }
					}
				}
				Matrix4x4 res = new Matrix4x4();
				res.m = inv;
				return res;
			}
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(m[0] * v.x + m[1] * v.y + m[2] * v.z, m[4] * v.x + m[5] * v.y + m[6] * v.z, m[8] * v.x + m[9] * v.y + m[10] * v.z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Clamp01(float f) { return f < 0 ? 0 : (f > 1 ? 1 : f); }
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();

		/// <summary>Upper bound excluded (an empty range gives min).</summary>
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }

		/// <summary>Upper bound included.</summary>
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		/// <summary>
		/// Unity's Ray normalizes the direction it is given, but this stub keeps it as passed. With
		/// direction (0, 0, 2), the stub's Physics.Raycast reports a box 10 units ahead at distance
		/// 5.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}
}
