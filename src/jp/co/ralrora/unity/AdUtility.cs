/*
 * Static entry points that forward initialization, view ad creation and interstitial display to
 * the AdManager singleton.
 */
using jp.co.ralrora;

namespace jp.co.ralrora.unity {
	/// <summary>
	/// 広告システムにアクセスするためのユーティリティ。
	/// </summary>
	public static class AdUtility {
		/// <summary>
		/// 広告初期化を行う。
		/// </summary>
		/// <param name="data">広告システム設定資産。</param>
		public static void Init(SpotInformationMaster data) {
			AdManager.Instance.Init(data);
		}
		/// <summary>
		/// 広告ビューを作成する。
		/// </summary>
		/// <param name="spotId">キー値</param>
		public static ViewAd CreateViewAd(string spotId) {
			return AdManager.Instance.CreateViewAd(spotId);
		}
		/// <summary>
		/// インタースティシャル広告を表示する。
		/// </summary>
		/// <param name="spotId">キー値</param>
		public static InterstitialAd ShowInterstitialAd(string spotId) {
			InterstitialAd ad = AdManager.Instance.ShowInterstitialAd(spotId);
			// Each call adds handlers with empty bodies to the returned ad's display and close
			// events.
			ad.callback.onAdDisplay += OnInterstitialDisplayed;
			ad.callback.onAdClosed += OnInterstitialClosed;
			// A click is sent to the close handler, so clicks and closes are handled the same way.
			ad.callback.onAdClicked += OnInterstitialClosed;
			return ad;
		}

    static void OnInterstitialDisplayed() {
      
    }
    
		static void OnInterstitialClosed() {
      
    }

	}
}
