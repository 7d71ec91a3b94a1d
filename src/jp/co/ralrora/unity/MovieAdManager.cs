// MovieAdManager: the scene's movie (reward) ad. The game asks whether one can play, shows it
// (a continue after a game over, every third retry) and hears when it closes.
using UnityEngine;
using jp.co.ralrora.ads;

namespace jp.co.ralrora.unity
{
	public class MovieAdManager : Manager<MovieAdManager>
	{
		public event System.Action onAdClosed = () => {};

		private MovieAdObject movieAd;

		/// <summary>
		/// 動画広告を表示してから閉じるまでの間
		/// </summary>
		public bool nowPlaying { get; private set; }

		/// <summary>
		/// 動画広告が再生できるかどうか
		/// </summary>
		public bool CanPlay
		{
			get { return movieAd.CanPlay(); }
		}

		void Start()
		{
			// Start, not Awake: the network's utility object in the scene must be awake first.
			movieAd = MovieAdFactory.GetInstance(AdNetworkType.Adfurikun);
			movieAd.InitAds();
			movieAd.Callback.onAdClosed += OnAdClosed;
		}

		public void ShowAd()
		{
			nowPlaying = true;
			movieAd.Show();
		}

		private void OnAdClosed()
		{
			nowPlaying = false;
			onAdClosed();
		}
	}
}
