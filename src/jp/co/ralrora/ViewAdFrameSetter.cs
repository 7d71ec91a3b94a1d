/*
 * Base for ad placement: SetFrame scales relativeSize by ScreenInfo.Scale into realSize, which is
 * zero until then, and gives that size to the ad.
 */
using UnityEngine;

namespace jp.co.ralrora
{
    public abstract class ViewAdFrameSetter  : MonoBehaviour
    {
        [SerializeField]
        protected Vector2 relativeSize = new Vector2(320f, 50f);

        protected Vector2 realSize = Vector2.zero;

        public virtual void SetFrame(ViewAd viewAd)
        {
            realSize = new Vector2(relativeSize.x * ScreenInfo.Scale, relativeSize.y * ScreenInfo.Scale);
            viewAd.Size = realSize;
        }
    }

}
