// Stand-in for part of the Unity engine: the player loop (not Unity API). The host steps the frames;
// the life-cycle messages (Awake, OnEnable, Start, Update, ...) are found by reflection and sent here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace UnityEngine {
	public static class EngineLoop {
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly ReadOnlyCollection<GameObject> rootsView = roots.AsReadOnly();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>>();
		// Per class and message: the method to call (null: none) and whether it takes the value.
		static readonly Dictionary<(Type, string), (MethodInfo, bool)> messages = new Dictionary<(Type, string), (MethodInfo, bool)>();

		// The scene's root GameObjects, in creation order.
		public static IList<GameObject> Roots {
			get { return rootsView; }
		}

		// One frame: due Invokes, Start, Update, coroutines, LateUpdate, OnGUI, then the frame's input
		// is cleared.
		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Time.frameCount++;

			var due = invokes.FindAll(i => i.Key <= Time.now);
			invokes.RemoveAll(i => i.Key <= Time.now);
			foreach (var invoke in due) {
				try {
					invoke.Value();
				}
				catch (Exception e) {
					LogException(e);
				}
			}

			foreach (var behaviour in ActiveBehaviours()) {
				if (behaviour.on && !behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start", null);
				}
			}
			SendToStarted("Update");
			ResumeCoroutines();
			SendToStarted("LateUpdate");
			SendToStarted("OnGUI");
			Input.EndFrame();
		}

		// Runs action in a later Step, the first whose Time.time >= now + delay.
		public static void Invoke(Action action, float delay = 0f) {
			invokes.Add(new KeyValuePair<double, Action>(Time.now + delay, action));
		}

		// Destroys every GameObject and forgets queued invokes, coroutines, time and input, so a fresh
		// scene can be built.
		public static void Reset() {
			while (roots.Count > 0) {
				var root = roots[0];
				roots.RemoveAt(0);
				Object.Destroy(root);
			}
			coroutines.Clear();
			invokes.Clear();
			Time.now = 0;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Input.Clear();
		}

		public static void SendApplicationPause(bool paused) {
			foreach (var behaviour in ActiveBehaviours()) {
				if (behaviour.on && behaviour is MonoBehaviour) {
					Send(behaviour, "OnApplicationPause", paused);
				}
			}
		}

		static void SendToStarted(string message) {
			foreach (var behaviour in ActiveBehaviours()) {
				if (behaviour.on && behaviour.started) {
					Send(behaviour, message, null);
				}
			}
		}

		// The enabled Behaviours of active objects, in hierarchy order (a snapshot).
		static List<Behaviour> ActiveBehaviours() {
			var list = new List<Behaviour>();
			foreach (var root in roots) {
				Collect(root, list);
			}
			return list;
		}

		static void Collect(GameObject gameObject, List<Behaviour> list) {
			if (!gameObject.activeSelf) {
				return;
			}
			foreach (var component in gameObject.components) {
				if (component is Behaviour && ((Behaviour)component).on) {
					list.Add((Behaviour)component);
				}
			}
			foreach (var child in gameObject.transform.children) {
				Collect(child.gameObject, list);
			}
		}

		static void ResumeCoroutines() {
			coroutines.RemoveAll(c => c.done);
			foreach (var coroutine in coroutines.ToArray()) {
				if (!coroutine.done && coroutine.IsDue()) {
					Advance(coroutine);
				}
			}
		}

		// Runs the coroutine to its next yield and records what it waits for; a coroutine that ends
		// resumes at once those that wait for it.
		internal static void Advance(Coroutine coroutine) {
			while (true) {
				bool more;
				try {
					more = coroutine.routine.MoveNext();
				}
				catch (Exception e) {
					LogException(e);
					more = false;
				}
				if (coroutine.done) {
					return;
				}
				if (!more) {
					coroutine.done = true;
					coroutine.owner.coroutines.Remove(coroutine);
					foreach (var waiter in coroutine.waiters) {
						if (!waiter.done && waiter.waitFor == coroutine) {
							Advance(waiter);
						}
					}
					return;
				}
				var yielded = coroutine.routine.Current;
				var nested = yielded as System.Collections.IEnumerator;
				if (nested != null) {
					yielded = coroutine.owner.StartCoroutine(nested);
				}
				var other = yielded as Coroutine;
				if (other != null && other.done) {
					continue;
				}
				coroutine.Wait(yielded);
				if (other != null) {
					other.waiters.Add(coroutine);
				}
				return;
			}
		}

		// Awake (the first time the object is active), then OnEnable or OnDisable as the component's
		// enabled state and its object's activity now ask for.
		internal static void Sync(Behaviour behaviour) {
			bool active = !behaviour.dying && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
			if (active && !behaviour.awoken) {
				behaviour.awoken = true;
				Send(behaviour, "Awake", null);
				active = !behaviour.dying && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
			}
			if (!active && behaviour is MonoBehaviour) {
				((MonoBehaviour)behaviour).StopAllCoroutines();
			}
			bool on = active && behaviour.isEnabled;
			if (on && !behaviour.on) {
				behaviour.on = true;
				Send(behaviour, "OnEnable", null);
			}
			else if (!on && behaviour.on) {
				behaviour.on = false;
				Send(behaviour, "OnDisable", null);
			}
		}

		// Syncs the Behaviours of gameObject and its descendants, parents first.
		internal static void Refresh(GameObject gameObject) {
			foreach (var component in gameObject.components.ToArray()) {
				if (component is Behaviour) {
					Sync((Behaviour)component);
				}
			}
			foreach (var child in gameObject.transform.children.ToArray()) {
				if (child.parent == gameObject.transform) {
					Refresh(child.gameObject);
				}
			}
		}

		internal static void DestroyGameObject(GameObject gameObject) {
			var all = new List<GameObject>();
			MarkDying(gameObject, all);
			Refresh(gameObject);
			foreach (var each in all) {
				foreach (var component in each.components.ToArray()) {
					if (component is Behaviour && ((Behaviour)component).awoken) {
						Send(component, "OnDestroy", null);
					}
				}
			}
			foreach (var each in all) {
				each.destroyed = true;
				foreach (var component in each.components) {
					component.destroyed = true;
				}
			}
			gameObject.transform.Detach();
		}

		static void MarkDying(GameObject gameObject, List<GameObject> all) {
			gameObject.dying = true;
			all.Add(gameObject);
			foreach (var component in gameObject.components) {
				component.dying = true;
			}
			foreach (var child in gameObject.transform.children) {
				MarkDying(child.gameObject, all);
			}
		}

		internal static void DestroyComponent(Component component) {
			component.dying = true;
			var behaviour = component as Behaviour;
			if (behaviour != null) {
				Sync(behaviour);
				if (behaviour.awoken) {
					Send(behaviour, "OnDestroy", null);
				}
			}
			component.gameObject.components.Remove(component);
			component.destroyed = true;
		}

		// Calls the message's most derived method (any visibility, 0 or 1 parameter) if the
		// component's class has one; exceptions are logged, as Unity does.
		internal static bool Send(Component component, string message, object value) {
			var (method, takesValue) = FindMessage(component.GetType(), message);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke(component, takesValue ? new[] { value } : null);
			}
			catch (Exception e) {
				LogException(e is TargetInvocationException ? e.InnerException : e);
			}
			return true;
		}

		static (MethodInfo, bool) FindMessage(Type type, string message) {
			(MethodInfo, bool) found;
			if (messages.TryGetValue((type, message), out found)) {
				return found;
			}
			for (var t = type; found.Item1 == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (var method in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					int count = method.GetParameters().Length;
					if (method.Name == message && !method.IsGenericMethod && count <= 1) {
						found = (method, count == 1);
						break;
					}
				}
			}
			messages[(type, message)] = found;
			return found;
		}

		static void LogException(Exception e) {
			Debug.LogError(e);
		}
	}
}
