// Stand-in for part of the Unity engine: Input, fed by the host (PressMouse, ReleaseMouse, PressKey,
// SetTouches: not Unity API) for one frame; EngineLoop.Step clears it at the end of the frame.
namespace UnityEngine {
	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public struct Touch {
		public int fingerId { get; set; }
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input {
		static bool mouseDown, mouseUp;
		static KeyCode keyDown;
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == keyDown;
		}

		public static Touch[] touches {
			get { return touchList; }
		}

		public static int touchCount {
			get { return touchList.Length; }
		}

		// Host: the left button goes down at screenPos this frame.
		public static void PressMouse(Vector3 screenPos) {
			mousePosition = screenPos;
			mouseDown = true;
		}

		// Host: the left button comes up at screenPos this frame.
		public static void ReleaseMouse(Vector3 screenPos) {
			mousePosition = screenPos;
			mouseUp = true;
		}

		// Host: key goes down this frame.
		public static void PressKey(KeyCode key) {
			keyDown = key;
		}

		// Host: the touches of this frame.
		public static void SetTouches(params Touch[] touches) {
			touchList = touches;
		}

		internal static void EndFrame() {
			mouseDown = false;
			mouseUp = false;
			keyDown = KeyCode.None;
			touchList = new Touch[0];
		}

		internal static void Clear() {
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}
}
