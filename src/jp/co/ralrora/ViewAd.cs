using UnityEngine;

namespace jp.co.ralrora
{
	/// <summary>
	/// 独自広告運用広告
	/// </summary>
	public class ViewAd : Ad
	{
		/// <summary>
		/// The vertical align.
		/// </summary>
		public enum VerticalAlign
		{
				Top,
				Middle,
				Bottom
		}
		
		/// <summary>
		/// The horizontal align.
		/// </summary>
		public enum HorizontalAlign
		{
				Left,
				Right,
				Center
		}

		private bool isVisible = false;

		/// <summary>
		/// Reading and writing both go through GetViewFrame, so the setter keeps the current size
		/// and replaces only x and y.
		/// </summary>
		public Vector2 Position
		{
				get {
						Rect viewFrame = GetViewFrame();
						return new Vector2(viewFrame.x, viewFrame.y);
				}
				set {
						Rect viewFrame = GetViewFrame();
						viewFrame.x = value.x;
						viewFrame.y = value.y;
						UpdateViewFrame(viewFrame);
				}
		}

		/// <summary>
		/// Like Position, this keeps the current x and y and replaces only width and height.
		/// </summary>
		public Vector2 Size
		{
				get {
						Rect viewFrame = GetViewFrame();
						return new Vector2(viewFrame.width, viewFrame.height);
				}
				set {
						Rect viewFrame = GetViewFrame();
						viewFrame.width = value.x;
						viewFrame.height = value.y;
						UpdateViewFrame(viewFrame);
				}
		}

		public bool IsVisible
		{
				get {
						return isVisible;
				}
		}

		/// <summary>
		/// Sets the margins.
		/// </summary>
		/// <param name="top">Top.</param>
		/// <param name="left">Left.</param>
		/// <param name="bottom">Bottom.</param>
		/// <param name="right">Right.</param>
		public void SetMargins (float top, float left, float bottom, float right)
		{
				// Margins shift the current position rather than setting insets: left and top add,
				// right and bottom subtract. For example, (10, 5, 0, 20) moves a view at (100,100)
				// to (85,110).
				Vector2 pos = this.Position;
				pos.x += left;
				pos.y += top;
				pos.x -= right;
				pos.y -= bottom;
				this.Position = pos;
		}

		/// <summary>
		/// Sets the align.
		/// </summary>
		/// <param name="vAlign">V align.</param>
		/// <param name="hAlign">H align.</param>
		public void SetAlign (VerticalAlign vAlign,
		HorizontalAlign hAlign)
		{
				// 広告位置算出
				Vector2 pos = new Vector2 (0, 0);
				// The axes are independent, so the order of these two calls does not affect the
				// result.
				ApplyVerticalAlign (vAlign, ref pos);
				ApplyHorizontalAlign (hAlign, ref pos);
				
				// 広告IFへ通知, 描画位置更新は通知でやる.
				this.Position = pos;
		}

		/// <summary>
		/// Applies the vertical align.
		/// </summary>
		/// <param name="vAlign">V align.</param>
		/// <param name="pos">Position.</param>
		private void ApplyVerticalAlign (VerticalAlign vAlign, ref Vector2 pos)
		{
				// scale useage
				Vector2 scale = GetScale();

				switch (vAlign) {
				case VerticalAlign.Top:
						pos.y = 0;
						break;
				case VerticalAlign.Middle:
						// The scaled height is used so the view is centred as drawn. For example,
						// with a 1920 screen, a height of 100 and a scale of 2, y = (1920 - 200) /
						// 2 = 860.
						pos.y = (Screen.height - Size.y * scale.y) / 2;
						break;
				case VerticalAlign.Bottom:
						// If the scaled height is larger than the screen, y becomes negative.
						pos.y = Screen.height - Size.y * scale.y;
						break;
				}
		}
	
	/// <summary>
	/// Applies the horizontal align.
	/// </summary>
	/// <param name="hAlign">H align.</param>
	/// <param name="pos">Position.</param>
		private void ApplyHorizontalAlign (HorizontalAlign hAlign, ref Vector2 pos)
		{
				// scale
				Vector2 scale = GetScale ();

				switch (hAlign) {
				case HorizontalAlign.Left:
						pos.x = 0;
						break;
				case HorizontalAlign.Center:
						// For example, with a 1080 screen, a width of 320 and a scale of 1, x =
						// (1080 - 320) / 2 = 380.
						pos.x = (Screen.width - Size.x * scale.x) / 2;
						break;
				case HorizontalAlign.Right:
						pos.x = Screen.width - Size.x * scale.x;
						break;
				}
		}

		/// <summary>
		/// 初期化を行います.
		/// </summary>
		public override void Init (AdInformation adInfo)
		{
				base.Init (adInfo);
		}
		
		/// <summary>
		/// 広告の読み込みを行います.
		/// </summary>
		public override void Load ()
		{
		}
		
		/// <summary>
		/// 広告の表示を行います.
		/// </summary>
		public override void Show ()
		{
				isVisible = true;
		}

		public override void Hide ()
		{
				isVisible = false;
		}

		public override void PauseAd ()
		{
		}
	
		public override void ResumeAd ()
		{
		}
		
		/// <summary>
		/// 広告資源の開放を行います.
		/// </summary>
		public override void DestroyAd ()
		{
		}

		/// <summary>
		/// Sets the visibility.
		/// </summary>
		/// <param name="isVisible">If set to <c>true</c> is visible.</param>
		public virtual void SetVisibility (bool isVisible)
		{
				this.isVisible = isVisible;
		}

		/// <summary>
		/// Sets the scale.
		/// </summary>
		/// <param name="scale">Scale.</param>
		public virtual void SetScale (Vector2 scale)
		{
		}

		/// <summary>
		/// Gets the scale.
		/// </summary>
		/// <returns>The scale.</returns>
		public virtual Vector2 GetScale ()
		{
				return new Vector2 (1, 1);
		}

		/// <summary>
		/// Gets the view frame.
		/// </summary>
		/// <returns>The view frame.</returns>
		public virtual Rect GetViewFrame ()
		{
				return new Rect (0, 0, 0, 0);
		}

		/// <summary>
		/// Updates the view frame.
		/// </summary>
		/// <param name="frame">Frame.</param>
		protected virtual void UpdateViewFrame (Rect frame)
		{
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		public static ViewAd CreateInstance ()
		{
				// Like InterstitialAd, this always adds the Android component.
				GameObject obj = GetGameObjectInstance("ViewAd_GameObject");
				return obj.AddComponent<AndroidViewAd>();
		}
	}
}
