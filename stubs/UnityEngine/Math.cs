// A stand-in for the Unity engine (not Unity): the value types and maths that the game calls.
using System;
using Num = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact comparison, unlike Unity, where == treats vectors a tiny distance apart as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && (Vector3)o == this; }
		public override int GetHashCode () { return HashCode.Combine(x, y, z); }
		public override string ToString () { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }

		public static float Distance (Vector3 a, Vector3 b) {
			return Num.Vector3.Distance(a.num, b.num);
		}

		internal Num.Vector3 num { get { return new Num.Vector3(x, y, z); } }
		internal Vector3 (Num.Vector3 v) : this(v.X, v.Y, v.Z) {}
	}

	// Turns as in Unity: Euler angles in degrees, applied z, then x, then y; Euler(0, 90, 0) turns forward into right.
	public struct Quaternion {
		internal Num.Quaternion num;

		internal Quaternion (Num.Quaternion q) {
			num = q;
		}

		public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

		public Vector3 eulerAngles {
			get {
				Num.Quaternion q = num;
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
				float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
			set {
				float r = MathF.PI / 180;
				num = Num.Quaternion.CreateFromYawPitchRoll(value.y * r, value.x * r, value.z * r);
			}
		}

		static float Degrees (float radians) {
			// Rounded to four decimals, which Unity does not do, so turns meant to be whole print
			// whole; then wrapped into 0 to 360.
			float d = MathF.Round(radians * 180 / MathF.PI, 4) % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString () { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }

		public static Color Lerp (Color a, Color b, float t) {
			return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
		}

		public override string ToString () { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		public static int Range (int min, int max) {
			return max <= min ? min : Engine.random.Next(min, max);
		}
	}
}
