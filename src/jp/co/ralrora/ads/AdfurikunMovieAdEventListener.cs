/*
 * Receives movie reward status messages from the ad utility and forwards each status to the
 * matching event on the bound ad object's callback.
 */
using System.Collections;
using UnityEngine;

namespace jp.co.ralrora.ads {
	public class AdfurikunMovieAdEventListener : MonoBehaviour {
		private AdfurikunMovieAdObject ad;
		/// <summary>
		/// Must be called before any status arrives, because every forwarded case reads
		/// ad.Callback.
		/// </summary>
		public void Init(AdfurikunMovieAdObject ad) {
			this.ad = ad;
		}

		public void MovieRewardCallback(ArrayList ary) {
			// The first element holds the status as a boxed int. Statuses not listed below are
			// ignored, and NotPrepared is reported as a load failure.
			AdfurikunMovieRewardUtility.ADF_MovieStatus state = (AdfurikunMovieRewardUtility.ADF_MovieStatus)(int)ary[0];
			switch(state) {
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
				ad.Callback.InvokeOnAdClosed();
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
				ad.Callback.InvokeOnAdFailedPlaying();
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
				ad.Callback.InvokeOnAdFinishPlaying();
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared:
				ad.Callback.InvokeOnAdLoadFailed("NotPrepared");
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
				ad.Callback.InvokeOnAdLoaded();
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
				ad.Callback.InvokeOnAdStartPlaying();
				break;
			}
		}
	}
}
