/*
 * Turns platform input into TouchInfo arrays whose positions are converted through the given
 * camera. GetInstance picks TouchInputDetector on iPhone and Android and MouseInputDetector
 * everywhere else. The mouse version builds a single touch from the left button and keeps an id
 * and the last position between calls, so it expects to be polled once per frame.
 */
using UnityEngine;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public abstract class InputDetector
	{
		private Camera camera;

		public abstract bool HasTouches();
		public abstract TouchInfo[] GetTouches();

		public InputDetector(Camera camera)
		{
			this.camera = camera;
		}

		public static InputDetector GetInstance(Camera camera)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				return new TouchInputDetector(camera);
			}

			return new MouseInputDetector(camera);
		}

		protected TouchInfo CreateTouchInfo(int identifier, TouchPhase phase, Vector2 screenPosition)
		{
			// The screen Vector2 reaches ScreenToWorldPoint with z set to 0, and the Vector3
			// result is cut back to x and y when it is stored in TouchInfo.
			return new TouchInfo(identifier, phase, camera.ScreenToWorldPoint(screenPosition));
		}
	}



	public class MouseInputDetector : InputDetector
	{
		/// <summary>
		/// Static, so ids keep rising across all MouseInputDetector instances; each press takes a
		/// new id, and its later Moved, Stationary and Ended entries reuse it.
		/// </summary>
		private static int idCounter = 0;

		private bool isMouseDowned = false;

		private Vector2 lastPosition;

		public MouseInputDetector(Camera camera) : base(camera) {}

		public override bool HasTouches()
		{
			return true;
		}

		public override TouchInfo[] GetTouches()
		{
			List<TouchInfo> touchInfoList = new List<TouchInfo>();

			if (Input.GetMouseButtonDown(0))
			{
				idCounter++;
				var touchInfo = CreateTouchInfo(idCounter, TouchPhase.Began, Input.mousePosition);
				touchInfoList.Add(touchInfo);

				isMouseDowned = true;
			}
			else if (Input.GetMouseButtonUp(0))
			{
				var touchInfo = CreateTouchInfo(idCounter, TouchPhase.Ended, Input.mousePosition);
				touchInfoList.Add(touchInfo);

				isMouseDowned = false;
			}
			else if (isMouseDowned)
			{
				TouchPhase phase;
				// Compared with the position saved at the end of the previous call: an unmoved
				// cursor gives distance 0 and Stationary, and any motion gives Moved.
				var distance = Vector2.Distance(Input.mousePosition, lastPosition);

				if (distance <= 0)
				{
					phase = TouchPhase.Stationary;
				}
				else
				{
					phase = TouchPhase.Moved;
				}

				var touchInfo = CreateTouchInfo(idCounter, phase, Input.mousePosition);
				touchInfoList.Add(touchInfo);
			}

			// Saved on every call, whether the button is held or not, so the first held frame
			// after a press compares against the press position.
			lastPosition = Input.mousePosition;

			return touchInfoList.ToArray();
		}
	}



	public class TouchInputDetector : InputDetector
	{
		public TouchInputDetector(Camera camera) : base(camera) {}

		public override bool HasTouches()
		{
			return Input.touchCount > 0;
		}

		public override TouchInfo[] GetTouches()
		{
			List<TouchInfo> touchInfoList = new List<TouchInfo>();

			// One entry per current touch, keeping Unity's fingerId and phase unchanged.
			for (int i = 0, size = Input.touchCount; i < size; i++)
			{
				Touch t = Input.touches[i];
				int identifier = t.fingerId;
				TouchPhase phase = t.phase;
				Vector2 screenPos = t.position;

				touchInfoList.Add(CreateTouchInfo(identifier, phase, screenPos));
			}

			return touchInfoList.ToArray();
		}
	}
}
