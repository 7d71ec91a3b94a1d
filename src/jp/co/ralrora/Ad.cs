/*
 * Base for one ad component on a Unity GameObject. Subclasses implement loading, showing, hiding,
 * pausing, resuming and releasing. This class keeps the ad information given to Init, maps the
 * app's pause and resume to PauseAd and ResumeAd, and calls DestroyAd when the object is
 * destroyed. The OnAd methods relay results to the AdCallback events but return silently once the
 * object is destroyed. GetGameObjectInstance gives every ad its own uniquely named GameObject
 * under one shared root.
 */
using UnityEngine;

namespace jp.co.ralrora
{
	/// <summary>
	/// 独自広告運用広告各機能の基底クラス
	/// 実際の広告制御クラスはこのクラスを継承してください.
	/// </summary>
		public abstract class Ad : MonoBehaviour
		{
				
				/// <summary>
				/// Subscribers attach to these events; each OnAd method below raises the matching
				/// one.
				/// </summary>
				public AdCallback callback = new AdCallback ();
				/// <summary>
				/// Shared by every Ad subclass and created on the first GetGameObjectInstance call.
				/// </summary>
				private static GameObject rootObject;
				
				/// <summary>
				/// 広告情報
				/// </summary>
				public AdInformation adInformation{ get; set; }
				
				/// <summary>
				/// Set in OnDestroy so that result notifications arriving after teardown are
				/// dropped instead of reaching subscribers.
				/// </summary>
				private bool destroyed = false;
				
				/// <summary>
				/// 広告の読み込みを行います.
				/// </summary>
				public abstract void Load ();
				
				/// <summary>
				/// 広告の表示を行います.
				/// </summary>
				public abstract void Show ();
				
				/// <summary>
				/// 広告の非表示を行います.
				/// </summary>
				public abstract void Hide ();
				
				public abstract void PauseAd ();
				
				public abstract void ResumeAd ();
				
				/// <summary>
				/// 広告資源の開放を行います.
				/// </summary>
				public abstract void DestroyAd ();
				
				/// <summary>
				/// 初期化を行います.
				/// </summary>
				public virtual void Init (AdInformation adInfo)
				{
						this.adInformation = adInfo;
				}
				
				/// <summary>
				/// 広告マスターデータから広告情報を取得します.
				/// </summary>
				/// <returns>広告媒体.</returns>
				public AdNetwork GetAdNetwork ()
				{
						// Init must have run first; before that adInformation is null and this
						// throws NullReferenceException.
						return adInformation.GetAdNetwork ();
				}
				
				/// <summary>
				/// Unity passes true when the app goes to the background and false when it returns;
				/// the two cases map to PauseAd and ResumeAd.
				/// </summary>
				void OnApplicationPause (bool isPause)
				{
						if (isPause) {
								PauseAd ();
						} else {
								ResumeAd ();
						}
				}
				
				/// <summary>
				/// 後処理
				/// </summary>
				void OnDestroy ()
				{
						// The flag is set before DestroyAd, so a notification raised during or
						// after teardown is already ignored.
						destroyed = true;
						DestroyAd ();
				}
				
				//-------------------------------
				// コールバック
				//-------------------------------
				#region callback
				
				public void OnAdLoaded ()
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdLoaded ();
				}
				
				public void OnAdClicked ()
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdClicked ();
				}
				
				public void OnAdClosed ()
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdClosed ();
				}
				
				public void OnAdLoadFailed (string description)
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdLoadFailed (description);
				}
				
				public void OnAdDisplay ()
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdDisplay ();
				}
				
				public void OnAdDisplayFailed (string description)
				{
						if (destroyed) {
								return;
						}
						callback.InvokeOnAdDisplayFailed (description);
				}
				#endregion
				
				/// <summary>
				/// Gets the game object instance.
				/// </summary>
				/// <returns>The game object instance.</returns>
				/// <param name="name">Name.</param>
				protected static GameObject GetGameObjectInstance (string name)
				{
						// 初期化されていない場合は初期化する.
						if (rootObject == null) {
								rootObject = new GameObject ("RalroRaAds");
								// Every ad object is parented under this root, so they all outlive
								// scene changes with it.
								DontDestroyOnLoad (rootObject);
						}

						GameObject obj = new GameObject(name);
						
						// The instance ID suffix keeps names distinct across ads; the Android
						// bridges register this name for callbacks.
						obj.name += obj.GetInstanceID();
						obj.transform.parent = rootObject.transform;
						
						return obj;
				}
		}
}
