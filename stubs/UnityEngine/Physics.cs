// A plain stand-in of the Unity engine, not Unity: physics kept plain, each collider the axis-aligned box
// around its object's position.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Behaviour {
		public bool isTrigger;
		internal virtual Vector3 box => Vector3.zero;
		internal Vector3 min => transform.position - box * 0.5f;
		internal Vector3 max => transform.position + box * 0.5f;

		internal bool Overlaps(Collider other) {
			Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
			return Enumerable.Range(0, 3).All(i => lo[i] <= otherHi[i] && otherLo[i] <= hi[i]);
		}

		internal float Distance(Vector3 p) {
			Vector3 lo = min, hi = max;
			float sum = 0;
			for (int i = 0; i < 3; i++) {
				float d = Math.Max(0, Math.Max(lo[i] - p[i], p[i] - hi[i]));
				sum += d * d;
			}
			return (float)Math.Sqrt(sum);
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override Vector3 box => new Vector3(2 * radius, 2 * radius, 2 * radius);
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f, height = 2;
		internal override Vector3 box => new Vector3(2 * radius, height, 2 * radius);
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 box => size;
	}

	public class CharacterController : Collider {
		public float radius = 0.5f, height = 2;
		public bool isGrounded { get; private set; }
		internal override Vector3 box => new Vector3(2 * radius, height, 2 * radius);

		// Moves, and stops on the top of a solid collider under it.
		public void Move(Vector3 motion) {
			// Only landing on a top face is handled: walls and ceilings do not stop the move,
			// unlike Unity's controller, which slides along them.
			float bottom = min.y;
			transform.position += motion;
			isGrounded = false;
			foreach (Collider c in Engine.Colliders()) {
				Vector3 p = transform.position, lo = c.min, hi = c.max;
				if (c != this && !c.isTrigger && p.x >= lo.x && p.x <= hi.x && p.z >= lo.z && p.z <= hi.z && bottom >= hi.y - 0.01f && min.y <= hi.y) {
					transform.position = new Vector3(p.x, hi.y + height / 2, p.z);
					isGrounded = true;
				}
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude <= explosionRadius) velocity += away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius));
		}
	}

	public static class Physics {
		/// <summary>
		/// The mask -1 here also hits objects on the Ignore Raycast layer, which Unity's default
		/// raycast layers leave out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, -1);

		// The nearest enabled collider on the ray, leaving out those that the ray starts in.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default;
			foreach (Collider c in Engine.Colliders()) {
				if ((layerMask & 1 << c.gameObject.layer) == 0 || c.Distance(ray.origin) == 0) continue;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) {
						if (o < c.min[i] || o > c.max[i]) near = float.PositiveInfinity;
						continue;
					}
					float a = (c.min[i] - o) / d, b = (c.max[i] - o) / d;
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near > far) continue;
				maxDistance = near;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Colliders().Where(c => c.Distance(position) <= radius).ToArray();
	}

	public struct LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

		public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
	}
}
