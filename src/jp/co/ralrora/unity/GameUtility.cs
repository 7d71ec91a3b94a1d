// GameUtility: small helpers shared by the framework and the game: listener lists, volume
// range, the store page, screenshots and the time shown in shared texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public static class GameUtility
	{
		/// <summary>
		/// 分・秒・ミリ秒に分けた時間
		/// </summary>
		public struct TimeData
		{
			public int minite;
			public int seconds;
			public int milliSeconds;
		}

		/// <summary>
		/// 99分59秒999（ミリ秒）
		/// </summary>
		private const int TIME_LIMIT_MILLI_SECONDS = (99 * 60 + 59) * 1000 + 999;

		/// <summary>
		/// Calls action for each element. It runs over a copy of the list, so a listener may
		/// unregister itself (or another) while it runs.
		/// </summary>
		public static void ManipulateListedObjects<T>(List<T> list, Action<T> action)
		{
			foreach (T obj in list.ToArray())
			{
				action(obj);
			}
		}

		/// <summary>
		/// 値を0〜1の範囲に収める
		/// </summary>
		public static float Trim1To0Value(float value)
		{
			return Math.Max(0f, Math.Min(1f, value));
		}

		/// <summary>
		/// ストアのアプリページを開く
		/// </summary>
		public static void OpenStore()
		{
			ApplicationInformation info = CoreData.Instance.ApplicationInformation;
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL(info.storeUrlIOS);
			}
			else
			{
				Application.OpenURL(info.storeUrlAndroid);
			}
		}

		/// <summary>
		/// Captures the screen to persistentDataPath/fileName, with hideLayer (when given) hidden
		/// meanwhile. The file is written on a later frame, so this waits until it is there.
		/// </summary>
		public static IEnumerator TakeScreenshot(string fileName, GameObject hideLayer)
		{
			string path = Path.Combine(Application.persistentDataPath, fileName);
			// An older capture of the same name would end the wait before the new one is written.
			if (File.Exists(path))
			{
				File.Delete(path);
			}

			if (hideLayer != null)
			{
				hideLayer.SetActive(false);
			}

			// On a phone the engine appends the name to persistentDataPath itself.
			ScreenCapture.CaptureScreenshot(Application.isMobilePlatform ? fileName : path);
			while (!File.Exists(path))
			{
				yield return null;
			}

			if (hideLayer != null)
			{
				hideLayer.SetActive(true);
			}
		}

		/// <summary>
		/// Splits a time in seconds into minutes, seconds and milliseconds, at most 99:59.999;
		/// 65.347 gives 1, 5, 347.
		/// </summary>
		public static TimeData GetLimimtedTimeData(float time)
		{
			int milliSeconds = Math.Min((int)(time * 1000f), TIME_LIMIT_MILLI_SECONDS);

			TimeData data = new TimeData();
			data.minite = milliSeconds / 60000;
			data.seconds = milliSeconds / 1000 % 60;
			data.milliSeconds = milliSeconds % 1000;
			return data;
		}
	}
}
