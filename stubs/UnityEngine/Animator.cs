// Stand-in for part of the Unity engine: Animator. It plays no animation; a trigger carries only the
// animation events the host adds with AddEvent (not Unity API), sent to the Animator's GameObject.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		readonly Dictionary<string, List<KeyValuePair<string, float>>> events = new Dictionary<string, List<KeyValuePair<string, float>>>();

		// Host-facing: when trigger is set, methodName is sent to this GameObject delay seconds later.
		public void AddEvent(string trigger, string methodName, float delay) {
			List<KeyValuePair<string, float>> list;
			if (!events.TryGetValue(trigger, out list)) {
				events[trigger] = list = new List<KeyValuePair<string, float>>();
			}
			list.Add(new KeyValuePair<string, float>(methodName, delay));
		}

		public void SetTrigger(string name) {
			List<KeyValuePair<string, float>> list;
			if (!enabled || !gameObject.activeInHierarchy || !events.TryGetValue(name, out list)) {
				return;
			}
			var target = gameObject;
			foreach (var animationEvent in list) {
				var methodName = animationEvent.Key;
				EngineLoop.Invoke(() => target.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver), animationEvent.Value);
			}
		}

		// Parameters drive no animation here.
		public void SetFloat(string name, float value) {
		}
	}
}
