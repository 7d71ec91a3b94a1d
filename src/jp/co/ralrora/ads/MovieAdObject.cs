// MovieAdObject: base of one network's movie (reward) ad, made by MovieAdFactory. The network's
// listener raises the events of its Callback.
namespace jp.co.ralrora.ads {
	public abstract class MovieAdObject {
		private MovieAdCallback callback = new MovieAdCallback();

		/// <summary>
		/// この広告のイベント
		/// </summary>
		public MovieAdCallback Callback {
			get { return callback; }
		}

		public abstract void InitAds();

		public abstract void LoadAds();

		public abstract void Show();

		public abstract void Hide();

		public abstract void OnPauseAds();

		public abstract void OnResumeAds();

		public abstract void OnDestroyAds();

		public abstract AdNetworkType GetAdNetwork();

		public abstract bool CanPlay();
	}
}
