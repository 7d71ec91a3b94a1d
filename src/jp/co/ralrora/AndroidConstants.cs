using UnityEngine;

namespace jp.co.ralrora
{
		public static class AndroidConstants
		{
				/// <summary>
				/// ネイティブ処理が記述されたクラス
				/// Android実装のbridgeクラス
				/// </summary>
				public const string CLASS_UNITY_PLAYER = "com.unity3d.player.UnityPlayer";
				public const string CLASS_AD_UNITY_BRIDGE = "jp.co.lanvivia.ad.android.unity.AdUnityBridge";
				public const string CLASS_VIEW_AD_UNITY_BRIDGE = "jp.co.lanvivia.ad.android.unity.ViewAdUnityBridge";
				public const string CLASS_INTERSTITIAL_AD_UNITY_BRIDGE = "jp.co.lanvivia.ad.android.unity.InterstitialAdUnityBridge";
				
				/// <summary>
				/// Gets the activity.
				/// </summary>
				/// <returns>The activity.</returns>
				public static AndroidJavaObject GetActivity ()
				{
						// The Java class handle is disposed here; callers that keep the returned
						// activity must dispose it.
						using (AndroidJavaClass unityPlayer = new AndroidJavaClass (CLASS_UNITY_PLAYER)) {
								return unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
						}
				}

				/// <summary>
				/// Gets the screen scale.
				/// スクリーンスケールを取得
				/// アンドロイドでのdp計算用
				/// </summary>
				/// <returns>The screen scale.</returns>
				public static float GetScreenScale ()
				{
						// This is the ratio used to convert between pixels and dp on Android, used
						// when sizing and positioning ads.
						using (AndroidJavaClass bridge = new AndroidJavaClass(CLASS_AD_UNITY_BRIDGE))
						using (AndroidJavaObject activity = GetActivity ()) {
								return bridge.CallStatic<float> ("getScreenScale", activity);
						}
				}
		}
}
