// Stand-in for part of the Unity engine: RectTransformUtility, between world, screen and a rect's
// local space (a null camera means a screen-space canvas, whose world units are pixels).
namespace UnityEngine {
	public static class RectTransformUtility {
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) {
			if (cam == null) {
				return new Vector2(worldPoint.x, worldPoint.y);
			}
			var screen = cam.WorldToScreenPoint(worldPoint);
			return new Vector2(screen.x, screen.y);
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) {
			var world = cam == null ? new Vector3(screenPoint.x, screenPoint.y, 0f) : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
			var position = rect.position;
			var scale = rect.lossyScale;
			localPoint = new Vector2((world.x - position.x) / scale.x, (world.y - position.y) / scale.y);
			return true;
		}
	}
}
