/*
 * Runs the game's state machine through Idle, Running, Pause, Clear and GameOver. Each change is
 * broadcast to the registered IGameBehaviour listeners, and the shared timer is then started,
 * stopped or resumed. GameStart, GamePause, GameResume, GameClear, GameOver and GameQuit each
 * check the current state first and return silently if the move is not allowed. Clear and GameOver
 * also save the stage result through StageManager and write save data. GameReset has no state
 * check; it notifies listeners, counts a retry and may show a movie ad.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public class GameManager : Manager<GameManager>
	{
		[HideInInspector]
		public ModeEnum Mode;
		public enum ModeEnum
		{
			/// <summary>
			/// 制限時間ボナスモード
			/// </summary>
			TimeAttack,
			/// <summary>
			/// エンドレスモード
			/// </summary>
			Endless,
		}

		[HideInInspector]
		public ContinueStateEnum ContinueState;
		public enum ContinueStateEnum
		{
			/// <summary>
			/// コンティニューが表示されるのを待っている状態
			/// </summary>
			Wait,
			/// <summary>
			/// コンティニューが表示された後
			/// </summary>
			Showed,
			/// <summary>
			/// コンティニューされた後
			/// </summary>
			Continued,
		}

		/// <summary>
		/// タイマー
		/// </summary>
		public Timer timer;

		/// <summary>
		/// 現在のゲーム状態
		/// </summary>
		private GameState state;
		public GameState State {
			get{ return state; }
		}
		
		/// <summary>
		/// Listeners are called in registration order; a second registration of the same object is
		/// refused with a warning.
		/// </summary>
		private List<IGameBehaviour> behaviourList = new List<IGameBehaviour>();

		/// <summary>
		/// ゲームが終了した後の状態か判定(ClearかGameOver)
		/// </summary>
		/// <value><c>true</c> if is game finished; otherwise, <c>false</c>.</value>
		public bool IsGameFinished {
			get { return state == GameState.Clear || state == GameState.GameOver; }
		}

		/// <summary>
		/// リスナーを登録
		/// </summary>
		/// <param name="behaviour">Behaviour.</param>
		public void RegisterEventListener(IGameBehaviour behaviour)
		{
			if (behaviourList.Contains(behaviour))
			{
				Debug.LogWarning("[GameManager] Abort register because object already registered...");
				return;
			}

			behaviourList.Add(behaviour);
		}

		/// <summary>
		/// リスナーを登録解除
		/// </summary>
		/// <param name="behaviour">Behaviour.</param>
		public void UnregisterEventListener(IGameBehaviour behaviour)
		{
			if (!behaviourList.Contains(behaviour))
			{
				Debug.LogWarning("[GameManager] Can not unregister because object was not registered...");
				return;
			}

			behaviourList.Remove(behaviour);
		}

		/// <summary>
		/// ゲームを開始する
		/// </summary>
		public void GameStart()
		{
			// Only Idle can start. The state is set before listeners run, so they already see
			// Running, and the timer starts last.
			if (state != GameState.Idle)
			{
				return;
			}

			state = GameState.Running;

			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourStart();
				}
			);

			timer.StartTimer();
		}

		/// <summary>
		/// ゲームをポーズする
		/// </summary>
		public void GamePause()
		{
			if (state != GameState.Running)
			{
				return;
			}

			state = GameState.Pause;

			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourPause();
				}
			);

			timer.StopTimer();
		}

		/// <summary>
		/// ゲームを再開する
		/// </summary>
		public void GameResume()
		{
			if (state != GameState.Pause)
			{
				return;
			}

			state = GameState.Running;

			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourResume();
				}
			);

			timer.ResumeTimer();
		}

		/// <summary>
		/// ゲームをクリアにする
		/// </summary>
		public void GameClear()
		{
			// Only a Running game can be cleared, so a Clear after GameOver or during Pause is
			// ignored and no second save happens.
			if (state != GameState.Running)
			{
				return;
			}

			state = GameState.Clear;

			GameUtility.ManipulateListedObjects(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourClear();
				}
			);

			// Clear records both the cleared stage and the score before writing save data;
			// GameOver below records only the score.
			Manager<StageManager>.Instance.SaveClearedStage();
			Manager<StageManager>.Instance.SaveStageScore();
			CoreData.Instance.WriteSaveData();

			timer.StopTimer();
		}

		/// <summary>
		/// ゲームオーバーにする
		/// </summary>
		public void GameOver()
		{
			if (state != GameState.Running)
			{
				return;
			}

			state = GameState.GameOver;

			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourGameOver();
				}
			);

			Manager<StageManager>.Instance.SaveStageScore();
			CoreData.Instance.WriteSaveData();

			timer.StopTimer();
		}

		/// <summary>
		/// ゲーム盤面をリセットする
		/// </summary>
		public void GameReset()
		{
			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBehaviourReset();
				}
			);

			// コンティニューを表示していない場合
			if(Manager<GameManager>.Instance.ContinueState != GameManager.ContinueStateEnum.Showed)
			{
				// For example, a ContinueState of Wait or Continued counts a retry, while Showed
				// skips both the retry count and the ad; the ad also needs ShouldShowMovie and
				// CanPlay.
				CoreData.Instance.SaveData.RetryCount++;

				if(CoreData.Instance.ShouldShowMovie && MovieAdManager.Instance.CanPlay)
				{
					MovieAdManager.Instance.ShowAd();
				}
			}
		}

		/// <summary>
		/// ゲームを終了する
		/// </summary>
		public void GameQuit()
		{
			// Any state except Idle can quit, including Pause, Clear and GameOver; returning to
			// Idle lets GameStart run again.
			if (state == GameState.Idle)
			{
				return;
			}

			state = GameState.Idle;

			GameUtility.ManipulateListedObjects
			(
				this.behaviourList,
				(behaviour) =>
				{
					behaviour.OnGameBahviourQuit();
				}
			);

			timer.StopTimer();
		}
	}
}
