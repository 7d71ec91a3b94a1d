// Stand-in for part of the Unity engine: GameObject, a node of the scene with its components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		Transform transformValue;

		public int layer;

		public GameObject() : this("New Game Object") {
		}

		// A new root, active. A RectTransform among the types replaces the Transform, as in Unity.
		public GameObject(string name, params Type[] componentTypes) : this(name, Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform()) {
			EngineLoop.roots.Add(this);
			foreach (var type in componentTypes) {
				if (type != typeof(RectTransform) && type != typeof(Transform)) {
					AddComponent(type);
				}
			}
		}

		// Not yet in the scene (Instantiate puts it there).
		internal GameObject(string name, Transform transform) {
			this.name = name;
			transformValue = transform;
			Attach(transform);
		}

		internal void Attach(Component component) {
			component.gameObjectValue = this;
			components.Add(component);
		}

		public Transform transform {
			get { return transformValue; }
		}

		// Itself, as in Unity.
		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy {
			get {
				return !dying && !destroyed && activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value) {
			if (activeSelfValue == value) {
				return;
			}
			activeSelfValue = value;
			EngineLoop.Refresh(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		// Awake and OnEnable run at once when the object is active. A RectTransform replaces the
		// Transform, as in Unity.
		public Component AddComponent(Type type) {
			if (type == typeof(RectTransform)) {
				if (!(transformValue is RectTransform)) {
					transformValue = transformValue.ReplaceBy(new RectTransform());
					components[0] = transformValue;
				}
				return transformValue;
			}
			var component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (component is Behaviour) {
				EngineLoop.Sync((Behaviour)component);
			}
			return component;
		}

		// The first component assignable to T (a class or an interface); null if none.
		public T GetComponent<T>() {
			foreach (var component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		// Self, then the children depth first; active objects only.
		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) {
				return default(T);
			}
			var found = GetComponent<T>();
			if (found != null) {
				return found;
			}
			foreach (var child in transformValue.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		// Calls methodName (any visibility, 0 or 1 parameter) on every MonoBehaviour of this active
		// object; a 1-parameter method gets value.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (var component in components.ToArray()) {
					if (component is MonoBehaviour && !component.dying && !component.destroyed) {
						received |= EngineLoop.Send(component, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// An active object by name, in hierarchy order; null if none.
		public static GameObject Find(string name) {
			foreach (var root in EngineLoop.roots.ToArray()) {
				var found = FindIn(root, name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		static GameObject FindIn(GameObject gameObject, string name) {
			if (!gameObject.activeInHierarchy) {
				return null;
			}
			if (gameObject.name == name) {
				return gameObject;
			}
			foreach (var child in gameObject.transformValue.children) {
				var found = FindIn(child.gameObject, name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}
}
