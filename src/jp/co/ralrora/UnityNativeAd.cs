using UnityEngine;

namespace jp.co.ralrora
{
		/// <summary>
		/// UnityNativeAd.
		/// 広告の差異を吸収するEntityとManager
		/// </summary>
		public class UnityNativeAd : Ad
		{
				/// <summary>
				/// Set through RegisterClickTarget, and it must be set before Load, because the
				/// iMobile loader attaches the click listener when the ad arrives.
				/// </summary>
				protected GameObject clickTarget;
				protected UnityNativeAdContents contents = new UnityNativeAdContents ();
				
				/// <summary>
				/// Determines whether this instance already loaded.
				/// </summary>
				/// <returns><c>true</c> if this instance already loaded; otherwise, <c>false</c>.</returns>
				public virtual bool alreadyLoaded ()
				{
						// The base class has no loading step, so it always reports as loaded.
						return true;
				}
				
				/// <summary>
				/// Gets the contents.
				/// </summary>
				/// <returns>The contents.</returns>
				public virtual UnityNativeAdContents GetContents ()
				{
						return contents;
				}
				
				// AbstraceなのでOverrideを強制 
				public override void Load ()
				{
				}
				
				public override void PauseAd ()
				{
				}
				
				public override void ResumeAd ()
				{
				}
				
				public override void DestroyAd ()
				{
				}
				
				public override void Show ()
				{
				}
				
				public override void Hide ()
				{
				}
				
				public void RegisterClickTarget (GameObject clickTarget)
				{
						this.clickTarget = clickTarget;
				}

				/// <summary>
				/// Creates the instance.
				/// </summary>
				/// <returns>The instance.</returns>
				/// <param name="adInfo">Ad info.</param>
				public static UnityNativeAd CreateInstance (AdInformation adInfo)
				{
						GameObject obj = GetGameObjectInstance ("UnityNativeAd_GameObject");
						// Only iMobile is supported. Any other network logs an error and gets the
						// base class, whose methods do nothing and which never calls OnAdLoaded.
						switch (adInfo.GetAdNetwork ()) {
						case AdNetwork.iMobile:
								return obj.AddComponent<ImobileUnityNativeAd> ();
						default:
								Debug.LogError ("[UnityNativeAd] Illegal ad netwotk were detected and ignore it.");
								return obj.AddComponent<UnityNativeAd> ();
						}
				}
		}
	
		/// <summary>
		/// This holds whatever the network supplied; any field may be null until a load completes.
		/// </summary>
		public class UnityNativeAdContents
		{
				public Texture2D Image { get;  set; }
				
				public string Title { get;  set; }
				
				public string Description { get;  set; }
				
				public string Sponcered { get;  set; }
		}
}
