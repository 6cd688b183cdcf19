// Plain stand-in of the Unity engine for running this game's scripts here: raycasts against
// axis-aligned box colliders, wheel and body fields that the scripts set and read, and an
// orthographic camera of one world unit a pixel looking along +z. Nothing moves by physics.
using System.Linq;
using V = System.Numerics.Vector3;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class WheelCollider : Collider {
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	public struct WheelHit { }

	public class Collision {
		public GameObject gameObject;
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component {
		public RigidbodyInterpolation interpolation;
		public Vector3 centerOfMass;
		public float mass = 1;
		public bool isKinematic;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		/// <summary>The nearest box of an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			V o = origin, d = V.Normalize(direction);
			foreach (BoxCollider box in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider>()) {
				V t1 = (box.transform.position - box.size * 0.5f - origin) / d;
				V t2 = (box.transform.position + box.size * 0.5f - origin) / d;
				V near = V.Min(t1, t2), far = V.Max(t1, t2);
				float enter = System.Math.Max(near.X, System.Math.Max(near.Y, near.Z));
				float exit = System.Math.Min(far.X, System.Math.Min(far.Y, far.Z));
				// A ray that starts inside a box enters it behind its origin, so it does not hit it.
				if (enter >= 0 && enter <= exit && enter <= maxDistance && (hit.collider == null || enter < hit.distance))
					hit = new RaycastHit { collider = box, distance = enter, point = o + d * enter };
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour {
		public Vector3 WorldToScreenPoint (Vector3 position) { return position - transform.position; }
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position + transform.position; }
		public Ray ScreenPointToRay (Vector3 position) { return new Ray(ScreenToWorldPoint(position), Vector3.forward); }
	}

	public static class Screen {
		public static int width;
	}
}
