// Stand-in for Unity's value types and maths: Vector2, Vector3, Quaternion (a z rotation only, as
// in this 2D game), Color, Rect, Mathf and Random. Not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// Quaternion keeps only an angle in degrees about z, so Euler drops the x and y angles that
	/// Unity would apply, and multiplying a vector turns it in the xy plane only.
	/// </summary>
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>
		/// Every index other than 0 and 1 gives z here, whereas Unity throws
		/// IndexOutOfRangeException for an index above 2.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public void Normalize() {
			float m = magnitude;
			this = m > 1E-05f ? this / m : new Vector3(0, 0, 0);
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float z;	// degrees about the z axis

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { z = z }; }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			double a = q.z * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	}

	public static class Random {
		internal static System.Random generator = new System.Random();

		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}
