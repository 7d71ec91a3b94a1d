/*
 * ViewAd that keeps frame and scale in fields and, while visible, draws a box labelled with the
 * GameObject name in OnGUI.
 */
using UnityEngine;
using jp.co.ralrora;

namespace jp.co.ralrora
{
		public class EditorViewAd : ViewAd
		{
				Vector2 scale = Vector2.one;
				Rect frame = new Rect (0, 0, 0, 0);

				private void OnGUI ()
				{
						if (IsVisible) {
								// Only the size is scaled: a 320x50 frame at scale (2,2) draws as
								// 640x100 from the unscaled x and y.
								Rect rect = new Rect (frame.x, frame.y, frame.width * scale.x, frame.height * scale.y); 
								GUI.Box (rect, gameObject.name);	
						}
				}

				public override void SetScale (Vector2 scale)
				{
						this.scale = scale;
				}
				
				public override Vector2 GetScale ()
				{
						return scale;
				}
				
				public override Rect GetViewFrame ()
				{
						return frame;
				}
				
				protected override void UpdateViewFrame (Rect frame)
				{
						this.frame = frame;
				}
		}
}
