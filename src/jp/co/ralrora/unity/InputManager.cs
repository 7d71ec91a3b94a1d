/*
 * Collapses any number of disable requests into one input on/off state and tells registered
 * IInputStatusListener objects only when that state actually flips. Setting IsReceiveInput to
 * false adds a request and setting it to true removes one, so every false must be matched by a
 * true before input comes back.
 */
using UnityEngine;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public class InputManager :	Manager<InputManager>
	{
		private int disableRequestCount;

		private bool currentStatus = true;

		private List<IInputStatusListener> listeners = new List<IInputStatusListener>();

		/// <summary>
		/// 入力を受け取れる状態かどうかを判定します
		/// </summary>
		public bool IsReceiveInput
		{
			set
			{
				if (!value)
				{
					disableRequestCount++;
				}
				else
				{
					// A true at count zero is ignored instead of going negative; for example,
					// false, false, true leaves the count at 1, so input is still off.
					if (disableRequestCount > 0)
					{
						disableRequestCount--;
					}
				}

				UpdateStatus();
			}
			get { return disableRequestCount == 0; }
		}

		/// <summary>
		/// 入力変更に対応してほしい場合はIInputStatusListenerを実装したオブジェクトの登録をお願いします
		/// </summary>
		/// <param name="listener">リスナーオブジェクト</param>
		public void RegisterInputStatusListener(IInputStatusListener listener)
		{
			listeners.Add(listener);
		}

		public bool UnregisterInputStatusListener(IInputStatusListener listener)
		{
			return listeners.Remove(listener);
		}

		/// <summary>
		/// 入力状況が変化した場合の処理
		/// </summary>
		/// <param name="isEnable">入力を受け取れるかどうか</param>
		private void OnStatusChanged(bool isEnable)
		{
			foreach (var listener in listeners)
			{
				if (isEnable)
				{
					listener.OnInputEnable();
				}
				else
				{
					listener.OnInputDisable();
				}
			}
		}

		private void UpdateStatus()
		{
			// currentStatus holds the last state sent to listeners, so they hear only transitions,
			// not every request.
			if (currentStatus)
			{
				if (disableRequestCount > 0)
				{
					currentStatus = false;
					OnStatusChanged(false);
				}
			}
			else
			{
				if (disableRequestCount == 0)
				{
					currentStatus = true;
					OnStatusChanged(true);
				}
			}
		}
	}
}
