// Stand-in for part of the Unity engine: the uGUI widgets the game uses (UnityEngine.UI) and their
// events (UnityEngine.Events). Nothing is drawn; clicks come from the host through onClick.Invoke.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke() {
			foreach (var call in calls.ToArray()) {
				call();
			}
		}
	}

	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) {
			calls.Add(call);
		}

		public void Invoke(T0 arg0) {
			foreach (var call in calls.ToArray()) {
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = string.Empty;
	}

	public class Image : MonoBehaviour {
		public float fillAmount = 1f;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class LayoutElement : MonoBehaviour {
		public float minHeight = -1f;
	}

	// The common base of the widgets a player operates.
	public class Selectable : MonoBehaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> {
		}

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool on;

		public bool isOn {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	public class Slider : Selectable {
		public class SliderEvent : UnityEvent<float> {
		}

		public SliderEvent onValueChanged = new SliderEvent();
		float current;

		public float value {
			get { return current; }
			set {
				var clamped = System.Math.Max(0f, System.Math.Min(1f, value));
				if (current != clamped) {
					current = clamped;
					onValueChanged.Invoke(clamped);
				}
			}
		}
	}
}
