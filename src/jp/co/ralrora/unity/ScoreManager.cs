/*
 * Holds the current score and tells registered IScoreObserver objects about every change or reset.
 * Setting Score clamps it to zero or above and then notifies observers with the clamped value.
 * ResetScore sets zero directly and sends OnScoreReset instead of OnScoreChanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public class ScoreManager : Manager<ScoreManager>
	{
		private List<IScoreObserver> observerList = new List<IScoreObserver>();

		private long score;
		public long Score
		{
			get { return score; }
			set 
			{ 
				// For example, setting -50 stores 0 and observers receive 0; every set notifies,
				// even when the value does not change.
				score = Math.Max (0, value);

				// メソッドを実装したデリゲートの作成
				GameUtility.ManipulateListedObjects
				(
					this.observerList,
					(observer) =>
					{
						observer.OnScoreChanged(score);
					}
				);
			}
		}

		/// <summary>
		/// 任意のリスナーオブジェクトを登録する
		/// 通知が欲しいオブジェクトはIScoreObserverをimplementしてください
		/// </summary>
		/// <param name="listener">Listener.</param>
		public void RegisterEventListener(IScoreObserver listener)
		{
			if (observerList.Contains(listener))
			{
				Debug.LogWarning("[ScoreManager] Abort register because object already registered...");
				return;
			}

			observerList.Add(listener);
		}

		public void UnregisterEventListener(IScoreObserver listener)
		{
			if (!observerList.Contains(listener))
			{
				Debug.LogWarning("[GameManager] Can not unregister because object was not registered...");
				return;
			}

			observerList.Remove(listener);
		}

		/// <summary>
		/// Reset this instance.
		/// </summary>
		public void ResetScore()
		{
			// Writes the field rather than Score, so observers get only OnScoreReset and no
			// OnScoreChanged for this zero.
			score = 0L;

			GameUtility.ManipulateListedObjects
			(
				this.observerList,
				(observer) =>
				{
					observer.OnScoreReset();
				}
			);
		}
	}
}
