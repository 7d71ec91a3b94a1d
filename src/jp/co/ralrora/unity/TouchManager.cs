/*
 * Per-frame touch dispatcher. Each frame, unless turned off by enableTouch or by the input
 * manager, it reads touches from the input detector. It raises static screen events for one
 * tracked touch and sends phase-named messages to the 2D collider under each touch. A touch that
 * began on an object keeps messaging that object until it ends or is canceled. When modalLayer is
 * set, hit tests are limited to that one physics layer.
 */
using UnityEngine;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
    public class TouchManager : Manager<TouchManager>, IInputStatusListener
    {

        /// <summary>
        /// Message names sent with SendMessage; receiving objects implement methods with these
        /// names.
        /// </summary>
        public const string ON_TOUCH_BEGAN = "OnTouchBegan";
        public const string ON_TOUCH_STAY = "OnTouchStationary";
        public const string ON_TOUCH_MOVE = "OnTouchMoved";
        public const string ON_TOUCH_END = "OnTouchEnded";

        /// <summary>
        /// レイヤー指定
        /// onTouchを介さずに取り扱いたいレイヤーが生じた場合はここに入力してください
        /// </summary>
        public static string modalLayer = string.Empty;

        #region event
        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public static event System.Action<TouchInfo> onScreenTouchBegan = (a) => { };
        public static event System.Action<TouchInfo> onScreenTouchStationary = (a) => { };
        public static event System.Action<TouchInfo> onScreenTouchMoved = (a) => { };
        public static event System.Action<TouchInfo> onScreenTouchEnded = (a) => { };
        #endregion

        public Camera viewCamera;
        private InputDetector inputDetector;
        /// <summary>
        /// Maps a touch identifier to the object its Began phase hit; a touch that began on nothing
        /// has no entry.
        /// </summary>
        private Dictionary<int, GameObject> touchedObjects;
        /// <summary>
        /// Set by the input manager through IInputStatusListener, separately from the public
        /// enableTouch switch.
        /// </summary>
        private bool fourceTouchDisable;
        public bool enableTouch = true;
        /// <summary>
        /// Identifier of the touch the screen events follow, or -1 when no touch is tracked.
        /// </summary>
        int touchedIdentifier = -1;

        /// <summary>
        /// Falls back to the main camera when none is assigned, builds the input detector for that
        /// camera and registers for input enable and disable notices.
        /// </summary>
        void Awake()
        {
            if (viewCamera == null)
            {
                viewCamera = Camera.main;
            }
            inputDetector = InputDetector.GetInstance(viewCamera);
            touchedObjects = new Dictionary<int, GameObject>();
            Manager<InputManager>.Instance.RegisterInputStatusListener(this);
        }


        /// <summary>
        /// Both switches must allow touch, and at least one touch must exist, before anything is
        /// raised.
        /// </summary>
        void Update()
        {
            if (!enableTouch || fourceTouchDisable)
            {
                return;
            }

            if (!inputDetector.HasTouches())
            {
                return;
            }

            var touches = inputDetector.GetTouches();
            // Screen events fire before hit testing, so they are raised even when a touch hits
            // nothing.
            foreach (var info in touches)
            {
                CallScreenEvent(info);
                //dispatch event
                var target = GetTouchedObject(info);
                if (target != null)
                {
                    DispatchTouchEvent(target, info);
                }
            }
        }

        public void OnInputEnable()
        {
            fourceTouchDisable = false;
        }

        public void OnInputDisable()
        {
            fourceTouchDisable = true;
        }

        /// <summary>
        /// Only the first touch to begin while none is tracked is followed. Example: fingers 0 and
        /// 1 are down and finger 0 lifts; finger 1's moves are then ignored, and only a new Began
        /// can be tracked.
        /// </summary>
        void CallScreenEvent(TouchInfo info)
        {
            if (info.Phase == TouchPhase.Began && touchedIdentifier == -1)
            {
                touchedIdentifier = info.Identifier;
            }

            if (info.Identifier == touchedIdentifier)
            {
                switch (info.Phase)
                {
                    case TouchPhase.Began:
                        onScreenTouchBegan(info);
                        break;
                    case TouchPhase.Stationary:
                        onScreenTouchStationary(info);
                        break;
                    case TouchPhase.Moved:
                        onScreenTouchMoved(info);
                        break;
                    case TouchPhase.Canceled:
                    case TouchPhase.Ended:
                        onScreenTouchEnded(info);
                        touchedIdentifier = -1;
                        break;

                }
            }
        }

        void DispatchTouchEvent(GameObject target, TouchInfo info)
        {
            string methodName = GetMethodName(info.Phase);
            // DontRequireReceiver lets objects without the method be skipped silently.
            target.SendMessage(methodName, info, SendMessageOptions.DontRequireReceiver);

            if (info.Phase == TouchPhase.Began)
            {
                // GetTouchedObject has dropped any entry left for this identifier by a touch whose
                // Ended or Canceled phase was never dispatched, so Add does not throw.
                touchedObjects.Add(info.Identifier, target);
            }
            else if (info.Phase == TouchPhase.Ended || info.Phase == TouchPhase.Canceled)
            {
                touchedObjects.Remove(info.Identifier);
            }
        }

        /// <summary>
        /// A touch whose Began hit nothing has no entry, so each later phase is ray-tested again
        /// and can message whatever object it is over at that moment.
        /// </summary>
        GameObject GetTouchedObject(TouchInfo info)
        {
            // A Began starts a new touch, so an entry left by an earlier touch of this identifier
            // (its end was not dispatched, e.g. while touch handling was disabled) is dropped.
            if (info.Phase == TouchPhase.Began)
            {
                touchedObjects.Remove(info.Identifier);
            }
            // A touch bound at Began keeps its object, so moves and the end are sent there even
            // after the finger leaves that object's collider.
            if (touchedObjects.ContainsKey(info.Identifier))
            {
                return touchedObjects[info.Identifier];
            }
            // -1 sets every bit, so with no modal layer the ray can hit colliders on all layers; a
            // modal layer at index 8 gives a mask of 256.
            int layerMask = -1;
            if (!string.IsNullOrEmpty(modalLayer)){
                layerMask = 1 << LayerMask.NameToLayer(modalLayer);
            }
            // When nothing is struck, the returned hit has a null collider.
            var hit = Physics2D.Raycast(info.Position, Vector3.forward, float.PositiveInfinity, layerMask);
            if (hit.collider == null)
            {
                return null;
            }
            return hit.transform.gameObject;
        }

        /// <summary>
        /// Maps a phase to its message name; Canceled and Ended share ON_TOUCH_END.
        /// </summary>
        string GetMethodName(TouchPhase phase)
        {
            var methodName = string.Empty;
            switch (phase)
            {
                case TouchPhase.Began:
                    methodName = ON_TOUCH_BEGAN;
                    break;
                case TouchPhase.Stationary:
                    methodName = ON_TOUCH_STAY;
                    break;
                case TouchPhase.Moved:
                    methodName = ON_TOUCH_MOVE;
                    break;
                case TouchPhase.Canceled:
                case TouchPhase.Ended:
                    methodName = ON_TOUCH_END;
                    break;
            }
            return methodName;
        }
    }
}
