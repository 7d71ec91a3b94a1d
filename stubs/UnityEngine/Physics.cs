// Stand-in for part of the Unity engine: box colliders and ray casts, 3D (Physics.Raycast against
// BoxColliders scaled by their transforms) and 2D (Physics2D.Raycast: the BoxCollider2D under a point).
using System;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public float distance { get; internal set; }
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public static class Physics {
		// The nearest BoxCollider on an active GameObject that the ray enters (or starts in).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			var found = false;
			foreach (var box in ActiveComponents.Of<BoxCollider>()) {
				var scale = box.transform.lossyScale;
				var position = box.transform.position;
				var center = new[] { position.x + scale.x * box.center.x, position.y + scale.y * box.center.y, position.z + scale.z * box.center.z };
				var half = new[] { Math.Abs(scale.x * box.size.x) / 2f, Math.Abs(scale.y * box.size.y) / 2f, Math.Abs(scale.z * box.size.z) / 2f };
				float distance;
				if (Enters(ray, center, half, out distance) && (!found || distance < hitInfo.distance)) {
					found = true;
					hitInfo.collider = box;
					hitInfo.distance = distance;
				}
			}
			return found;
		}

		// Slab test of the ray (from its origin on) against an axis-aligned box.
		static bool Enters(Ray ray, float[] center, float[] half, out float distance) {
			var origin = new[] { ray.origin.x, ray.origin.y, ray.origin.z };
			var direction = new[] { ray.direction.x, ray.direction.y, ray.direction.z };
			float near = 0f, far = float.PositiveInfinity;
			distance = 0f;
			for (int axis = 0; axis < 3; axis++) {
				float low = center[axis] - half[axis], high = center[axis] + half[axis];
				if (direction[axis] == 0f) {
					if (origin[axis] < low || origin[axis] > high) {
						return false;
					}
					continue;
				}
				float t1 = (low - origin[axis]) / direction[axis], t2 = (high - origin[axis]) / direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) {
					return false;
				}
			}
			distance = near;
			return true;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 offset = Vector2.zero;
		public Vector2 size = Vector2.one;
	}

	public static class Physics2D {
		// The first enabled BoxCollider2D (hierarchy order) on an active GameObject of a layer in
		// layerMask whose box, scaled by its transform, contains origin; direction and distance are
		// not used (the callers cast along z).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			var hit = new RaycastHit2D();
			foreach (var box in ActiveComponents.Of<BoxCollider2D>()) {
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) {
					continue;
				}
				var scale = box.transform.lossyScale;
				var position = box.transform.position;
				float x = position.x + scale.x * box.offset.x, y = position.y + scale.y * box.offset.y;
				float halfX = Math.Abs(scale.x * box.size.x) / 2f, halfY = Math.Abs(scale.y * box.size.y) / 2f;
				if (Math.Abs(origin.x - x) <= halfX && Math.Abs(origin.y - y) <= halfY) {
					hit.collider = box;
					break;
				}
			}
			return hit;
		}
	}

	public struct LayerMask {
		public static int NameToLayer(string layerName) {
			switch (layerName) {
				case "Default": return 0;
				case "UI": return 5;
				default: return -1;
			}
		}
	}
}
