/*
 * Adapts the Adfurikun reward utility to MovieAdObject. InitAds finds the scene's utility and
 * routes its callbacks to a listener that survives scene loads. Show and CanPlay delegate to the
 * utility, and OnDestroyAds disposes it and destroys the listener. Both fields are static, so
 * every instance shares one utility and one listener.
 */
using UnityEngine;

namespace jp.co.ralrora.ads {
	public class AdfurikunMovieAdObject : MovieAdObject {
		private static AdfurikunMovieRewardUtility adfuriManager;
		private static AdfurikunMovieAdEventListener callBackObj;

		public override void InitAds() {
			// Only the first call binds the listener to an ad object. Later calls do nothing until
			// OnDestroyAds clears the utility.
			if(adfuriManager == null) {
				adfuriManager = AdfurikunMovieRewardUtility.FindObjectOfType<AdfurikunMovieRewardUtility>();

				callBackObj = (new GameObject("AdfurikunMovieAdEventListener")).AddComponent<AdfurikunMovieAdEventListener>();
				callBackObj.Init(this);
				adfuriManager.setMovieRewardSrcObject(callBackObj.gameObject);
				GameObject.DontDestroyOnLoad(callBackObj.gameObject);
			}
		}

		public override void LoadAds() {
		}

		public override void Show() {
			if(adfuriManager == null) {
				return;
			}
			adfuriManager.playMovieReward();
		}

		public override void Hide() {
		}

		public override void OnPauseAds() {
		}

		public override void OnResumeAds() {
		}

		public override void OnDestroyAds() {
			if(adfuriManager == null) {
				return;
			}
			adfuriManager.disposeResource();
			adfuriManager = null;
			GameObject.Destroy(callBackObj.gameObject);
		}

		public override AdNetworkType GetAdNetwork() {
			return AdNetworkType.Adfurikun;
		}

		public override bool CanPlay() {
			// Before InitAds, or after OnDestroyAds, this reports the ad as not playable.
			if(adfuriManager == null) {
				return false;
			}
			return adfuriManager.isPreparedMovieReward();
		}
	}
}
