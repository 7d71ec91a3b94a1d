/*
 * Native view renderer that mirrors the view's active and disabled transitions onto its ad
 * renderer's visibility.
 */
using jp.co.ralrora.ads;

namespace jp.co.ralrora.unity {
    /// <summary>
    /// ネイティブ広告レンダラー。
    /// 作成したNativeAdオブジェクトのリソースに基づき、広告を表示します。
    /// </summary>
    public class ViewAdController : NativeViewRenderer {
		/// <summary>広告レンダラー参照</summary>
        public ViewAdRenderer adRenderer;

        /// <summary>
        /// Disable状態から有効状態にするときの挙動指定
        /// </summary>
        public override void OnViewActive() {
          // In both transitions the base handling runs first, and then the renderer is shown or
          // hidden.
          base.OnViewActive();
					adRenderer.SetVisibility(true);
        }

        public override void OnViewDisable() {
          base.OnViewDisable();
          adRenderer.SetVisibility(false);
        }
    }
}
