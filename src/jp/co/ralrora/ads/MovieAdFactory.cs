/*
 * Maps an ad network type to a new ad object; Adfurikun is the only supported type.
 */
using System;

namespace jp.co.ralrora.ads {
	/// <summary>
	/// 動画広告オブジェクトファクトリークラス。
	/// </summary>
	public static class MovieAdFactory {
		/// <summary>
		/// 動画広告オブジェクトを取得する。
		/// </summary>
		public static MovieAdObject GetInstance(AdNetworkType type) {
			MovieAdObject ad = null;
			switch(type) {
			case AdNetworkType.Adfurikun: {
					ad = new AdfurikunMovieAdObject();
					break;
				}
			default:
				// Any other type throws instead of returning null.
				throw new Exception("Invalid Ad type.");
			}
			return ad;
		}
	}
}
