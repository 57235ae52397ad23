// Stands in for the Unity engine: the value types that the scripts in src/ use.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		/// <summary>
		/// Any index but 0 or 1 reads z here, and it can't be set; Unity throws outside 0 to 2 and
		/// has a setter.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized => sqrMagnitude > 1e-10f ? this * (1 / Mathf.Sqrt(sqrMagnitude)) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Nearly equal, as Unity compares vectors.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static float Distance(Vector3 a, Vector3 b) => Mathf.Sqrt((a - b).sqrMagnitude);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		/// <summary>
		/// Drops trailing zeros, giving (1, 0.5, 0); Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Its sums and comparison go through the implicit conversion to Vector3.
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects(Bounds b) {
			for (int i = 0; i < 3; i++) {
				if (min[i] > b.max[i] || max[i] < b.min[i]) return false;
			}
			return true;
		}
	}

	public struct Rect {
		public float xMin, xMax, yMin, yMax;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Color32 {
		public byte r, g, b, a;
		public static implicit operator Color32(Color c) => new Color32 { r = Byte(c.r), g = Byte(c.g), b = Byte(c.b), a = Byte(c.a) };
		static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		/// <summary>
		/// Always the collider's transform here; Unity gives the transform of the attached
		/// Rigidbody when there is one.
		/// </summary>
		public Transform transform => collider ? collider.transform : null;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Mathf {
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
	}

	public static class Random {
		static System.Random random = new System.Random();
		// max excluded
		public static int Range(int min, int max) => random.Next(min, max);
		// both ends included
		public static float Range(float min, float max) => min + random.Next(16777217) / 16777216f * (max - min);
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public enum TouchPhase { Began, Moved }

	public enum KeyCode { A, S }

	public enum SendMessageOptions { DontRequireReceiver }
}
