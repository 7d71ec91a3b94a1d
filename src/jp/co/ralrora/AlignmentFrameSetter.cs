/*
 * Sizes an ad either by scaling it to fit the screen's shorter side or to a fixed half scale, then
 * aligns it to the chosen vertical and horizontal edges.
 */
using UnityEngine;

namespace jp.co.ralrora
{
    public class AlignmentFrameSetter : ViewAdFrameSetter
    {
        [SerializeField]
        private bool adjustScreen = true;

        [SerializeField]
        private ViewAd.HorizontalAlign horizontalAlign = ViewAd.HorizontalAlign.Center;
        [SerializeField]
        private ViewAd.VerticalAlign verticalAlign = ViewAd.VerticalAlign.Bottom;

        public override void SetFrame(ViewAd viewAd)
        {
            base.SetFrame(viewAd);
            if (adjustScreen)
            {
                AdjustToScreen(viewAd);
            }
            // Without the screen fit the ad takes a 0.5 scale; the alignment is set last.
            else
            {
                viewAd.SetScale(new Vector2(0.5f, 0.5f));
            }
            viewAd.SetAlign(verticalAlign, horizontalAlign);
        }

        private void AdjustToScreen(ViewAd viewAd)
        {
            float ratio = 1f;

            // Portrait screens fit the width and all others, square included, fit the height; with
            // realSize 640x100 on a 1080x1920 screen, for example, the ratio is 1080 / 640 =
            // 1.6875 on both axes.
            if (Screen.width < Screen.height)
            {
                ratio = Screen.width / realSize.x;
            }
            else
            {
                ratio = Screen.height / realSize.y;
            }
            viewAd.SetScale(new Vector2(ratio, ratio));
        }

    }

}
