// Stand-in for UnityEngine's math types (Mathf, Vector2, Vector3, Vector4, Quaternion, Matrix4x4,
// Color, Rect): only what the museum's scripts and the example call, as Unity documents them.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Ceil(float f) => MathF.Ceiling(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sin(float f) => MathF.Sin(f);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public float magnitude => MathF.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero vector gives NaN components here, because 1 / 0 is infinity and 0 times infinity
		/// is NaN. Unity's normalized and Normalize give the zero vector instead when the magnitude
		/// is too small.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public void Normalize() => this = normalized;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
		public static float Dot(Vector4 a, Vector4 b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			float half = degrees * MathF.PI / 360;
			return new Quaternion(axis.x * MathF.Sin(half), axis.y * MathF.Sin(half), axis.z * MathF.Sin(half), MathF.Cos(half));
		}

		// About z first, then x, then y, as Unity orders it.
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

		// Looks along forward with the world's up as up: a turn about y after a tilt about x.
		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward gives NaN angles here through normalized, while Unity's LookRotation
			// returns the identity rotation for it.
			var f = forward.normalized;
			return Euler(-MathF.Asin(f.y) * 180 / MathF.PI, MathF.Atan2(f.x, f.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	[InlineArray(16)]
	struct Sixteen { float element; }

	// Column-major: the int index is row + 4 * column.
	public struct Matrix4x4
	{
		Sixteen m;

		public float this[int index] { get => m[index]; set => m[index] = value; }
		internal float this[int row, int column] { get => m[row + 4 * column]; set => m[row + 4 * column] = value; }

		public Matrix4x4 inverse
		{
			get
			{
				var a = new double[4, 8];
				for (int r = 0; r < 4; r++)
					for (int c = 0; c < 4; c++) { a[r, c] = this[r, c]; a[r, c + 4] = r == c ? 1 : 0; }
				for (int c = 0; c < 4; c++)
				{
					int pivot = c;
					for (int r = c + 1; r < 4; r++)
						if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c])) pivot = r;
					for (int k = 0; k < 8; k++) (a[c, k], a[pivot, k]) = (a[pivot, k], a[c, k]);
					double p = a[c, c];
					for (int k = 0; k < 8; k++) a[c, k] /= p;
					for (int r = 0; r < 4; r++)
						if (r != c)
						{
							double f = a[r, c];
							for (int k = 0; k < 8; k++) a[r, k] -= f * a[c, k];
						}
				}
				var result = new Matrix4x4();
				for (int r = 0; r < 4; r++)
					for (int c = 0; c < 4; c++) result[r, c] = (float)a[r, c + 4];
				return result;
			}
		}

		public static Vector4 operator *(Matrix4x4 m, Vector4 v)
		{
			float Row(int r) => m[r, 0] * v.x + m[r, 1] * v.y + m[r, 2] * v.z + m[r, 3] * v.w;
			return new Vector4(Row(0), Row(1), Row(2), Row(3));
		}

		public Vector3 MultiplyPoint(Vector3 point)
		{
			var v = this * new Vector4(point.x, point.y, point.z, 1);
			return new Vector3(v.x / v.w, v.y / v.w, v.z / v.w);
		}

		public Vector3 MultiplyVector(Vector3 vector)
		{
			var v = this * (Vector4)vector;
			return new Vector3(v.x, v.y, v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
