/*
 * Android banner-style ad that mirrors each ViewAd operation onto a native bridge shared by all
 * instances. Each override calls the base method first, so ViewAd's visibility flag stays in step.
 * Init creates the native instance, registers this GameObject's name for callbacks and sends the
 * spot info as JSON. Every later call passes the stored activity and instance. Frame and scale
 * live on the native side: ViewAd's Position and Size read them through GetViewFrame and write
 * back through UpdateViewFrame.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// Android端末用広告実装クラス.
		/// </summary>
		public class AndroidViewAd : ViewAd
		{
				/// <summary>
				/// Fetched once through the bridge class's getInstance and reused by every
				/// AndroidViewAd.
				/// </summary>
				private static AndroidJavaObject sharedNativeBridge = null;
				public static AndroidJavaObject SharedNativeBridge
				{
						get
						{
								if (sharedNativeBridge == null) {
										sharedNativeBridge = new AndroidJavaClass (AndroidConstants.CLASS_VIEW_AD_UNITY_BRIDGE).CallStatic<AndroidJavaObject> ("getInstance");
								}

								return sharedNativeBridge;
						}
				}

				private AndroidJavaObject adInstance;
				private AndroidJavaObject activity;

				/// <summary>
				/// 初期化を行います.
				/// </summary>
				public override void Init (AdInformation adInfo)
				{
						base.Init (adInfo);
			
						activity = AndroidConstants.GetActivity ();
						// Network and ad type are passed as ints, so the enum numbering must match
						// the native side.
						adInstance = SharedNativeBridge.Call<AndroidJavaObject> ("createAdInstance", activity, (int)adInfo.GetAdNetwork (), (int)adInfo.adType);
						SharedNativeBridge.Call ("registerCallback", adInstance, gameObject.name);
						SharedNativeBridge.Call ("init", activity, adInstance, adInfo.SerializeSpotInfoJson ());
				}

				/// <summary>
				/// 広告の読み込みを行います.
				/// </summary>
				public override void Load ()
				{
						base.Load ();
						SharedNativeBridge.Call ("load", activity, adInstance);
				}
		
				/// <summary>
				/// 広告の表示を行います.
				/// </summary>
				public override void Show ()
				{
						base.Show ();
						SharedNativeBridge.Call ("show", activity, adInstance);
						// Showing also resumes the native ad, and Hide pauses it, so a hidden
						// banner stays paused.
						SharedNativeBridge.Call ("resumeAd", activity, adInstance);
				
				}

				public override void Hide ()
				{
						base.Hide ();
						SharedNativeBridge.Call ("hide", activity, adInstance);
						SharedNativeBridge.Call ("pauseAd", activity, adInstance);
				}
				
				public override void PauseAd ()
				{
						base.PauseAd ();
						SharedNativeBridge.Call ("pauseAd", activity, adInstance);
				}
				
				public override void ResumeAd ()
				{
						base.ResumeAd ();
						SharedNativeBridge.Call ("resumeAd", activity, adInstance);
				}
				
				/// <summary>
				/// 広告資源の開放を行います.
				/// </summary>
				public override void DestroyAd ()
				{
						base.DestroyAd ();
						// Both references are still needed by this call, so disposal follows it.
						SharedNativeBridge.Call ("destroyAd", activity, adInstance);
						adInstance.Dispose ();
						activity.Dispose ();
				}

				/// <summary>
				/// Unlike Show and Hide, this only toggles native visibility and neither pauses nor
				/// resumes the ad.
				/// </summary>
				public override void SetVisibility(bool isVisible)
				{
						base.SetVisibility (isVisible);

						if (isVisible) {
								SharedNativeBridge.Call("show", activity, adInstance);
						} else {
								SharedNativeBridge.Call("hide", activity, adInstance);
						}
				}

				/// <summary>
				/// Sets the scale.
				/// </summary>
				/// <param name="scale">Scale.</param>
				public override void SetScale (Vector2 scale)
				{
						base.SetScale (scale);
						SharedNativeBridge.Call ("setScale", activity, adInstance, scale.x, scale.y);
				}

				public override Vector2 GetScale ()
				{
						// Values are read live from the native instance rather than cached, so
						// each read makes two bridge calls.
						return new Vector2 (
				SharedNativeBridge.Call<float> ("getScaleX", adInstance),
				SharedNativeBridge.Call<float> ("getScaleY", adInstance)
				);
				}

				public override Rect GetViewFrame ()
				{
						// Four bridge calls per read; ViewAd's Position and Size setters read this
						// frame before writing it back.
						return new Rect (
				SharedNativeBridge.Call<float> ("getX", adInstance),
				SharedNativeBridge.Call<float> ("getY", adInstance),
				SharedNativeBridge.Call<float> ("getWidth", adInstance),
				SharedNativeBridge.Call<float> ("getHeight", adInstance)
				);
				}

				protected override void UpdateViewFrame (Rect frame)
				{
						base.UpdateViewFrame (frame);
						// Always sends the whole frame, so moving the ad through Position resends
						// the current width and height too.
						SharedNativeBridge.Call ("updateViewFrame", activity, adInstance, frame.x, frame.y, frame.width, frame.height);
				}
		}
}
