// Stand-in for part of the Unity engine: Camera, with an orthographic mapping between screen and world
// (screen (0,0) bottom-left; world.x = cam.x + (sx - W/2) * 2*size/H, likewise y).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public bool orthographic = true;
		public float orthographicSize = 5f;

		// The first enabled camera on an active GameObject, in hierarchy order.
		public static Camera main {
			get { return ActiveComponents.Of<Camera>().FirstOrDefault(c => c.enabled); }
		}

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position) {
			var world = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
			return new Ray(world, Vector3.forward);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			var cam = transform.position;
			return new Vector3(
				cam.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
				cam.y + (position.y - Screen.height / 2f) * UnitsPerPixel,
				cam.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			var cam = transform.position;
			return new Vector3(
				Screen.width / 2f + (position.x - cam.x) / UnitsPerPixel,
				Screen.height / 2f + (position.y - cam.y) / UnitsPerPixel,
				position.z - cam.z);
		}
	}

	// The components of type T on active GameObjects, in hierarchy order (roots in creation order,
	// parents before children); the stand-in's Camera.main and physics look here.
	internal static class ActiveComponents {
		internal static IEnumerable<T> Of<T>() where T : Component {
			foreach (var root in EngineLoop.Roots.ToArray()) {
				foreach (var component in Walk<T>(root)) {
					yield return component;
				}
			}
		}

		static IEnumerable<T> Walk<T>(GameObject gameObject) where T : Component {
			if (!gameObject.activeSelf) {
				yield break;
			}
			var component = gameObject.GetComponent<T>();
			if (component != null) {
				yield return component;
			}
			foreach (Transform child in gameObject.transform) {
				foreach (var found in Walk<T>(child.gameObject)) {
					yield return found;
				}
			}
		}
	}
}
