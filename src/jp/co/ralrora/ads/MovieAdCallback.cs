/*
 * Holds the six movie ad events and exposes an Invoke method for each one. C# lets only the
 * declaring class raise an event, so other code such as the Adfurikun listener raises them through
 * these methods.
 */
using System;

namespace jp.co.ralrora.ads {
	public class MovieAdCallback {
		/// <summary>
		/// Each event starts with an empty anonymous handler that outside code cannot remove, so
		/// invoking an event with no subscribers never hits a null delegate.
		/// </summary>
		public event Action onAdFinishPlaying = delegate() { };
		public event Action onAdStartPlaying = delegate() { };
		public event Action onAdFailedPlaying = delegate() { };
    public event Action onAdClosed = delegate() { };
    public event Action onAdLoaded = delegate() { };
    public event Action<string> onAdLoadFailed = delegate(string description) { };

    /// <summary>
    /// Invokeメソッド。
    /// パッケージ外からActionを呼び出すために使用する。
    /// </summary>
		public void InvokeOnAdFinishPlaying() {
			this.onAdFinishPlaying();
		}

		/// <summary>
		/// Invokeメソッド。
		/// パッケージ外からActionを呼び出すために使用する。
		/// </summary>
		public void InvokeOnAdStartPlaying() {
			this.onAdStartPlaying();
		}

		/// <summary>
		/// Invokeメソッド。
		/// パッケージ外からActionを呼び出すために使用する。
		/// </summary>
		public void InvokeOnAdFailedPlaying() {
			this.onAdFailedPlaying();
		}

		/// <summary>
    /// Invokeメソッド。
    /// パッケージ外からActionを呼び出すために使用する。
    /// </summary>
    public void InvokeOnAdClosed() {
      this.onAdClosed();
    }

    /// <summary>
    /// Invokeメソッド。
    /// パッケージ外からActionを呼び出すために使用する。
    /// </summary>
    public void InvokeOnAdLoaded() {
      this.onAdLoaded();
    }

    /// <summary>
    /// Invokeメソッド。
    /// パッケージ外からActionを呼び出すために使用する。
    /// </summary>
    public void InvokeOnAdLoadFailed(string description) {
      // The description is passed through unchanged; the Adfurikun listener sends "NotPrepared".
      this.onAdLoadFailed(description);
    }

	}
}
