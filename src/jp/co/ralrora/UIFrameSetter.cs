/*
 * Fits an ad over this UI rectangle. After the base sets the ad's size, a coroutine hides the ad
 * and resizes the rect to the ad's aspect ratio. Once layout has run, it converts the rect's
 * corners to screen space and sets the ad's scale and top-left position from them. It shows the ad
 * again two frames later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace jp.co.ralrora
{
    public class UIFrameSetter : ViewAdFrameSetter
    {
        public Camera uiCamera;

        /// <summary>
        /// Stopping partway leaves the ad hidden, since the final SetVisibility(true) is not
        /// reached.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
        }

        public override void SetFrame(ViewAd viewAd)
        {
            base.SetFrame(viewAd);
            StartCoroutine(ApplyFrameImpl(viewAd));
        }

        private IEnumerator ApplyFrameImpl(ViewAd viewAd)
        {
            viewAd.SetVisibility(false);
            yield return null;

            RectTransform _rectTransform = gameObject.GetComponent<RectTransform>();
            Vector2 _size = _rectTransform.sizeDelta;
            // The height keeps relativeSize's aspect at the current width: a 640-wide rect with
            // 320x50 gets 100.
            float _height = relativeSize.y / relativeSize.x * _size.x;
            LayoutElement _layoutElement = gameObject.GetComponent<LayoutElement>();

            if (_layoutElement != null)
            {	// layouted
                _layoutElement.minHeight = _height;
            }
            else
            {	// not layouted
                _rectTransform.sizeDelta = new Vector2(_size.x, _height);
            }
            // Waits one frame so the new height takes effect before the corners are read.
            yield return null;

            Vector3[] _corner = new Vector3[4];
            _rectTransform.GetWorldCorners(_corner);

            Vector3[] _screenCorner = new Vector3[4];
            _screenCorner[0] = RectTransformUtility.WorldToScreenPoint(uiCamera, _corner[0]);
            _screenCorner[1] = RectTransformUtility.WorldToScreenPoint(uiCamera, _corner[1]);
            _screenCorner[2] = RectTransformUtility.WorldToScreenPoint(uiCamera, _corner[2]);
            _screenCorner[3] = RectTransformUtility.WorldToScreenPoint(uiCamera, _corner[3]);

            // GetWorldCorners orders corners bottom-left, top-left, top-right, bottom-right;
            // screen y starts at the bottom, so y is flipped to measure from the top edge.
            Rect _bannerRect = new Rect(_screenCorner[1].x, Screen.height - _screenCorner[1].y, _screenCorner[2].x - _screenCorner[1].x, _screenCorner[1].y - _screenCorner[0].y);
            Vector2 _scale = new Vector2(_bannerRect.width / realSize.x, _bannerRect.height / realSize.y);
            viewAd.SetScale(_scale);
            viewAd.Position = new Vector2(_bannerRect.x, _bannerRect.y);
            yield return null;

            yield return null;
            viewAd.SetVisibility(true);
        }

    }

}
