/*
 * Holds one event per ad outcome, with Invoke methods that raise them; Ad calls these from its
 * OnAd methods. Each event starts with an empty handler, so raising it with no subscribers does
 * nothing instead of failing on null.
 */
using System;

namespace jp.co.ralrora
{
		public class AdCallback
		{
				// 広告ロード成功
				public event Action onAdLoaded = () => {};
				
				// 広告クリック
				public event Action onAdClicked = () => {};
				
				// 広告閉じる後
				public event Action onAdClosed = () => {};
				
				// 広告ロード失敗
				public event Action<string> onAdLoadFailed = (a) => {};
				
				// 広告表示
				public event Action onAdDisplay = () => {};
				
				// 広告表示失敗
				public event Action<string> onAdDisplayFailed = (a) => {};

				public void InvokeOnAdLoaded ()
				{
						onAdLoaded.Invoke();
				}
				
				public void InvokeOnAdClicked ()
				{
						onAdClicked.Invoke ();
				}
				
				public void InvokeOnAdClosed ()
				{
						onAdClosed.Invoke ();
				}
				
				public void InvokeOnAdLoadFailed (string description)
				{
						onAdLoadFailed.Invoke (description);
				}
				
				public void InvokeOnAdDisplay ()
				{
						onAdDisplay.Invoke ();
				}
				
				public void InvokeOnAdDisplayFailed (string description)
				{
						onAdDisplayFailed.Invoke(description);
				}
		}
}
