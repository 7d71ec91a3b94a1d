/*
 * Static screen metrics: pixel width and height from Unity's Screen, and a scale fetched from the
 * Android bridge on every read.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		public class ScreenInfo
		{
				public static float Width {
						get {
								return Screen.width;
						}
				}

				public static float Height {
						get {
								return Screen.height;
						}
				}

				public static float Scale {
								get {
										return AndroidConstants.GetScreenScale ();
								}
				}
		}
}
