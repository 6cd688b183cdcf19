// Plain stand-in of the Unity engine for running this game's scripts here: transforms, vectors,
// rotations and logging. Rotation arithmetic is handed to System.Numerics.
using System;
using System.Collections.Generic;
using V = System.Numerics.Vector3;
using Q = System.Numerics.Quaternion;

namespace UnityEngine {
	public class Transform : Component {
		/// <summary>
		/// A world position with no link to the parent: moving a parent leaves its children where
		/// they are, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		Transform parentTransform;
		public List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			// Null throws here, and an old parent keeps the child in its list, whereas Unity
			// unparents on null.
			set { parentTransform = value; value.children.Add(this); }
		}
		// Nothing needs parents to move children, so the local rotation is the object's own.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		/// <summary>
		/// Matches a direct child's name only; Unity also takes a path with slashes.
		/// </summary>
		public Transform Find (string name) { return children.Find(c => c.name == name); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static implicit operator V (Vector3 v) { return new V(v.x, v.y, v.z); }
		public static implicit operator Vector3 (V v) { return new Vector3(v.X, v.Y, v.Z); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return V.Add(a, b); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return V.Subtract(a, b); }
		public static Vector3 operator - (Vector3 a) { return V.Negate(a); }
		public static Vector3 operator * (Vector3 a, float f) { return V.Multiply(a, f); }
		public override string ToString () { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		Q q;
		// Unity turns about z, then x, then y: the order of yaw, pitch and roll.
		public static Quaternion Euler (float x, float y, float z) {
			float toRadians = MathF.PI / 180;
			return new Quaternion { q = Q.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians) };
		}
		public static Vector3 operator * (Quaternion a, Vector3 v) { return V.Transform(v, a.q); }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
	}

	public static class Mathf {
		public const float Rad2Deg = 180 / MathF.PI;
		public static float Atan2 (float y, float x) { return MathF.Atan2(y, x); }
		public static float Clamp (float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float DeltaAngle (float current, float target) {
			float d = (target - current) % 360;
			return d > 180 ? d - 360 : d <= -180 ? d + 360 : d;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}
}
