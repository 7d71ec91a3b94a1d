/*
 * Interstitial ad base whose operations are all empty, leaving behavior to a subclass.
 * CreateInstance builds a uniquely named GameObject under the shared root and attaches
 * AndroidInterstitialAd. The caller must then call Init before Load or Show.
 */
using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// 独自広告運用広告全画面表示広告
		/// </summary>
		public class InterstitialAd : Ad
		{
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
				}

				public override void Hide ()
				{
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

				public static InterstitialAd CreateInstance ()
				{
						GameObject obj = GetGameObjectInstance ("InterstitialAd_GameObject");
						return obj.AddComponent<AndroidInterstitialAd> ();
				}
		}
}
