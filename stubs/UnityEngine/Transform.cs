// Stand-in for part of the Unity engine: Transform (position and scale in a hierarchy; there is no
// rotation) and RectTransform (a UI rect).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform() {
		}

		// World position: parent.position + Scale(parent.lossyScale, localPosition).
		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.position + Vector3.Scale(parentValue.lossyScale, localPosition); }
			set { localPosition = parentValue == null ? value : Divide(value - parentValue.position, parentValue.lossyScale); }
		}

		public Vector3 lossyScale {
			get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); }
		}

		public Vector3 forward {
			get { return Vector3.forward; }
		}

		public Transform parent {
			get { return parentValue; }
			set { SetParent(value, true); }
		}

		// With worldPositionStays the world position and scale are kept, else the local ones.
		public void SetParent(Transform parent, bool worldPositionStays = true) {
			if (dying || destroyed || parent == parentValue) {
				return;
			}
			var worldPosition = position;
			var worldScale = lossyScale;
			var local = localPosition;
			var scale = localScale;
			Detach();
			if (parent == null) {
				EngineLoop.roots.Add(gameObject);
			}
			else {
				AttachTo(parent);
			}
			if (worldPositionStays) {
				position = worldPosition;
				localScale = parent == null ? worldScale : Divide(worldScale, parent.lossyScale);
			}
			else {
				localPosition = local;
				localScale = scale;
			}
			EngineLoop.Refresh(gameObject);
		}

		// Leaves the parent (or the roots), keeping the world position and scale.
		internal void Detach() {
			if (parentValue == null) {
				EngineLoop.roots.Remove(gameObject);
				return;
			}
			localPosition = position;
			localScale = lossyScale;
			parentValue.children.Remove(this);
			parentValue = null;
		}

		internal void AttachTo(Transform parent) {
			parentValue = parent;
			parent.children.Add(this);
		}

		// Hands place, children and local values over to replacement (AddComponent<RectTransform>).
		internal Transform ReplaceBy(Transform replacement) {
			replacement.gameObjectValue = gameObjectValue;
			replacement.localPosition = localPosition;
			replacement.localScale = localScale;
			replacement.parentValue = parentValue;
			if (parentValue != null) {
				parentValue.children[parentValue.children.IndexOf(this)] = replacement;
			}
			foreach (var child in children) {
				child.parentValue = replacement;
			}
			replacement.children.AddRange(children);
			children.Clear();
			destroyed = true;
			return replacement;
		}

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}

		public int childCount {
			get { return children.Count; }
		}

		// Over a snapshot, so children may be destroyed or moved while iterating.
		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta { get; set; }

		internal RectTransform() {
		}

		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		// Bottom-left, top-left, top-right, bottom-right of the sizeDelta rect centred on position,
		// scaled by lossyScale.
		public void GetWorldCorners(Vector3[] fourCornersArray) {
			var centre = position;
			var scale = lossyScale;
			float halfWidth = sizeDelta.x * scale.x / 2f;
			float halfHeight = sizeDelta.y * scale.y / 2f;
			fourCornersArray[0] = new Vector3(centre.x - halfWidth, centre.y - halfHeight, centre.z);
			fourCornersArray[1] = new Vector3(centre.x - halfWidth, centre.y + halfHeight, centre.z);
			fourCornersArray[2] = new Vector3(centre.x + halfWidth, centre.y + halfHeight, centre.z);
			fourCornersArray[3] = new Vector3(centre.x + halfWidth, centre.y - halfHeight, centre.z);
		}
	}
}
