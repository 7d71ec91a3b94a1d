// Stand-in for part of the Unity engine: Object, the base of everything in a scene, with Unity's null
// rule (a destroyed object equals null), Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastInstanceID;

		readonly int instanceID = --lastInstanceID;
		string objectName = string.Empty;

		// dying: being destroyed (OnDisable/OnDestroy running); destroyed: gone, equals null.
		internal bool dying, destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID() {
			return instanceID;
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !IsNull(o);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		// Clones original's whole GameObject (children and components) as a new root; references
		// into the original hierarchy are re-pointed at the clone's parts.
		public static T Instantiate<T>(T original) where T : Object {
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = source.transform.position;
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			EngineLoop.roots.Add(clone);
			EngineLoop.Refresh(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			var t = source.transform;
			var clone = new GameObject(source.name, t is RectTransform ? new RectTransform() : new Transform());
			clone.activeSelfValue = source.activeSelf;
			clone.layer = source.layer;
			var ct = clone.transform;
			ct.localPosition = t.localPosition;
			ct.localScale = t.localScale;
			if (t is RectTransform) {
				((RectTransform)ct).sizeDelta = ((RectTransform)t).sizeDelta;
			}
			map[source] = clone;
			map[t] = ct;
			foreach (var component in source.components) {
				if (component is Transform) {
					continue;
				}
				var copy = (Component)Activator.CreateInstance(component.GetType(), true);
				if (component is Behaviour) {
					((Behaviour)copy).isEnabled = ((Behaviour)component).isEnabled;
				}
				clone.Attach(copy);
				map[component] = copy;
			}
			foreach (var child in t.children) {
				CloneTree(child.gameObject, map).transform.AttachTo(ct);
			}
			return clone;
		}

		// Every instance field of the component's own classes (not the engine's Component internals);
		// delegates (event subscribers) are not copied.
		static void CopyFields(Component source, Component clone, Dictionary<Object, Object> map) {
			for (var type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType) {
				foreach (var field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (typeof(Delegate).IsAssignableFrom(field.FieldType)) {
						continue;
					}
					field.SetValue(clone, Remap(field.GetValue(source), map));
				}
			}
		}

		// Objects of the original hierarchy become their clones; arrays and lists are copied.
		static object Remap(object value, Dictionary<Object, Object> map) {
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) {
				return mapped;
			}
			var array = value as Array;
			if (array != null) {
				var copy = (Array)array.Clone();
				if (array.Rank == 1) {
					for (int i = 0; i < array.Length; i++) {
						copy.SetValue(Remap(array.GetValue(i), map), i);
					}
				}
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in (IList)value) {
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}

		// At once: OnDisable and OnDestroy run now, and the object leaves the scene.
		public static void Destroy(Object obj) {
			if (!obj || obj.dying) {
				return;
			}
			if (obj is GameObject) {
				EngineLoop.DestroyGameObject((GameObject)obj);
			}
			else if (obj is Component) {
				EngineLoop.DestroyComponent((Component)obj);
			}
			else {
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target) {
		}

		// The first component of T on an active GameObject, in hierarchy order.
		public static T FindObjectOfType<T>() where T : Object {
			foreach (var root in EngineLoop.roots.ToArray()) {
				var found = FindIn<T>(root);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		static T FindIn<T>(GameObject gameObject) where T : Object {
			if (!gameObject.activeInHierarchy) {
				return null;
			}
			foreach (var component in gameObject.components) {
				if (component is T) {
					return (T)(Object)component;
				}
			}
			foreach (var child in gameObject.transform.children) {
				var found = FindIn<T>(child.gameObject);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}
}
