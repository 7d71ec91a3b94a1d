/*
 * Android interstitial ad that hands every operation to one native bridge object shared by all
 * instances. Init must run first. It fetches the current activity and asks the bridge to create a
 * native ad instance for the network and ad type. It then registers this GameObject's name for
 * callbacks and passes the spot info as JSON. Later calls send the stored activity and instance
 * back, and DestroyAd releases both Java references.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// Android端末用広告実装クラス.
		/// </summary>
		public class AndroidInterstitialAd : InterstitialAd
		{
				/// <summary>
				/// Fetched through the bridge class's getInstance on first access and kept in this
				/// static field afterward.
				/// </summary>
				private static AndroidJavaObject sharedNativeBridge = null;
				public static AndroidJavaObject SharedNativeBridge
				{
						get
						{
								if (sharedNativeBridge == null) {
										sharedNativeBridge = new AndroidJavaClass (AndroidConstants.CLASS_INTERSTITIAL_AD_UNITY_BRIDGE).CallStatic<AndroidJavaObject> ("getInstance");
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
						// Network and ad type go over as ints, so the enum values must keep the
						// numbers the native side expects.
						adInstance = SharedNativeBridge.Call<AndroidJavaObject> ("createAdInstance", activity, (int)adInfo.GetAdNetwork (), (int)adInfo.adType);
						SharedNativeBridge.Call ("registerCallback", adInstance, gameObject.name);
						SharedNativeBridge.Call ("init", activity, adInstance, adInfo.SerializeSpotInfoJson ());
				}

				/// <summary>
				/// 広告の読み込みを行います.
				/// </summary>
				public override void Load ()
				{
						SharedNativeBridge.Call ("load", activity, adInstance);
				}
		
				/// <summary>
				/// 広告の表示を行います.
				/// </summary>
				public override void Show ()
				{
						SharedNativeBridge.Call ("show", activity, adInstance);
				}

				/// <summary>
				/// Hiding is a no-op for this ad type.
				/// </summary>
				public override void Hide ()
				{
				}

				public override void PauseAd ()
				{
						SharedNativeBridge.Call ("pauseAd", activity, adInstance);
				}
				
				public override void ResumeAd ()
				{
						SharedNativeBridge.Call ("resumeAd", activity, adInstance);
				}
				
				/// <summary>
				/// 広告資源の開放を行います.
				/// </summary>
				public override void DestroyAd ()
				{
						// The bridge call needs both references, so it must come before they are
						// disposed.
						SharedNativeBridge.Call ("destroyAd", activity, adInstance);
						adInstance.Dispose ();
						activity.Dispose ();
				}
		}
}
