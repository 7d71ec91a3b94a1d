// Stand-in for part of the Unity engine: Component, Behaviour (can be enabled) and MonoBehaviour (the
// game's scripts, with coroutines). The life-cycle messages are sent by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject gameObjectValue;

		public GameObject gameObject {
			get { return gameObjectValue; }
		}

		public Transform transform {
			get { return gameObjectValue.transform; }
		}

		public override string name {
			get { return gameObjectValue.name; }
			set { gameObjectValue.name = value; }
		}

		public T GetComponent<T>() {
			return gameObjectValue.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObjectValue.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName) {
			gameObjectValue.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			gameObjectValue.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			gameObjectValue.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			gameObjectValue.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;
		// awoken: Awake was sent; on: OnEnable was sent and OnDisable not since; started: Start was sent.
		internal bool awoken, on, started;

		// Switching it sends OnEnable or OnDisable when the object is active.
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled != value) {
					isEnabled = value;
					EngineLoop.Sync(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs routine at once up to its first yield; null (with an error, as Unity) when the object
		// is inactive.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine(this, routine);
			coroutines.Add(coroutine);
			EngineLoop.coroutines.Add(coroutine);
			EngineLoop.Advance(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines() {
			foreach (var coroutine in coroutines) {
				coroutine.done = true;
			}
			coroutines.Clear();
		}
	}
}
