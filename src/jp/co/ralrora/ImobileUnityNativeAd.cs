/*
 * Native ad built on the iMobile Unity plugin that fills the inherited contents with a fetched
 * ad's image, title, description and sponsor text. Init requires ImobileAdInformation; it
 * registers and starts the inline spot and adds this GameObject as an observer. Load clears the
 * loaded flag and requests ad data. The plugin's callback then stores the first ad, attaches the
 * click target set through RegisterClickTarget, and reports success through OnAdLoaded.
 */
using UnityEngine;
using System;
using jp.co.imobile.UnityPlugin;


namespace jp.co.ralrora
{
		public class ImobileUnityNativeAd : UnityNativeAd
		{
				protected ImobileAdInformation imobileAdInfo;
				private bool isLoaded = false;
				/// <summary>
				/// Receiver ID returned by the native data request; -1 until Load has run.
				/// </summary>
				private int adViewId = -1;
		
				public override void Init (AdInformation adInfo)
				{
						base.Init (adInfo);
						// Any other information type throws here, after base.Init has already
						// stored it.
						imobileAdInfo = adInfo as ImobileAdInformation;
						if (imobileAdInfo == null) {
								throw new Exception ("[ImobileUnityNativeAd] Illegal AdInformation were detected.");
						}
						IMobileSdkAdsUnityPlugin.registerInline (imobileAdInfo.publisherId, imobileAdInfo.mediaId, imobileAdInfo.spotId);
						IMobileSdkAdsUnityPlugin.start (imobileAdInfo.spotId);
						// Observerを設定する
						IMobileSdkAdsUnityPlugin.addObserver (gameObject.name);
				}
				
		
				public override void Load ()
				{
						Action<IMobileNativeAdObject[]> callback = (IMobileNativeAdObject[] adArray) => {
								isLoaded = true;
								
								// Only the first element of the returned array is used.
								IMobileNativeAdObject ad = adArray [0];
								contents.Image = ad.AdImage;
								contents.Title = ad.AdTitle;
								contents.Description = ad.AdDescription;
								contents.Sponcered = ad.AdSponserd;
								// iMobileはオブジェクトにクリックリスナを設定するので
								ad.setClickListener(clickTarget);
								// 親の広告読み込みが終わった時のコールバック
								OnAdLoaded ();
						};

						// Reset before the request, so alreadyLoaded reports false until the
						// callback runs.
						isLoaded = false;
						// The returned ID is kept so DestroyAd can destroy this receiver.
						adViewId = IMobileSdkAdsUnityPlugin.getNativeAdData (imobileAdInfo.spotId, callback, false);
				}
				
				/// <summary>
				/// Pause and resume stop and restart the spot by its spot ID.
				/// </summary>
				public override void PauseAd ()
				{
						IMobileSdkAdsUnityPlugin.stop (imobileAdInfo.spotId);
				}
				
				public override void ResumeAd ()
				{
						
						IMobileSdkAdsUnityPlugin.start (imobileAdInfo.spotId);
				}
				
				public override void DestroyAd ()
				{
						// オブザーバを削除
						IMobileSdkAdsUnityPlugin.removeObserver (gameObject.name);
						// ビューを削除
						IMobileSdkAdsUnityPlugin.destroyReciever (adViewId);
						// スポットをストップ
						IMobileSdkAdsUnityPlugin.stop (imobileAdInfo.spotId);
						// オブジェクト削除
						contents = null;
				}

				public override bool alreadyLoaded ()
				{
						return isLoaded;
				}
				
				public override UnityNativeAdContents GetContents ()
				{
						return contents;
				}
				
				/// <summary>
				/// These private handlers only log the value they receive and raise no AdCallback
				/// events.
				/// </summary>
				private void imobileSdkAdsSpotDidReady (string value)
				{
						Debug.Log ("imobileSdkAdsSpotDidReady" + value);
				}
				
				private void imobileSdkAdsSpotDidShow (string value)
				{
						Debug.Log ("imobileSdkAdsSpotDidShow" + value);
				}
				
				private void imobileSdkAdsSpotDidClick (string value)
				{
						Debug.Log ("imobileSdkAdsSpotDidClick" + value);
				}
				
				private void imobileSdkAdsSpotDidClose (string value)
				{
						Debug.Log ("imobileSdkAdsSpotDidClose" + value);
				}
				
				private void imobileSdkAdsSpotDidFail (string spotIdAndFailReason)
				{
						Debug.Log ("imobileSdkAdsSpotDidFail" + spotIdAndFailReason);
				}
		}
}
