// CoreData: the game's data: the application and stage information assets (under Resources) and
// the save data (a JSON file under persistentDataPath), with the rules for best scores and stages.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class CoreData
	{
		private static CoreData instance;

		/// <summary>
		/// Made on first use. SaveData's field initializers read Instance, so the save data is made
		/// later, in Init, never in the constructor.
		/// </summary>
		public static CoreData Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new CoreData();
				}
				return instance;
			}
		}

		public ApplicationInformation ApplicationInformation { get; private set; }

		public StageInformation StageInformation { get; private set; }

		public SaveData SaveData { get; private set; }

		/// <summary>
		/// モードごとに保存するスコアの数
		/// </summary>
		public int ScoreStorageRange
		{
			get { return 3; }
		}

		/// <summary>
		/// タイムアタックの記録なし（どのプレイよりも長い時間）
		/// </summary>
		public int TimeAttackInitializeScore
		{
			get { return int.MaxValue; }
		}

		/// <summary>
		/// エンドレスの記録なし
		/// </summary>
		public int EndlessInitializeScore
		{
			get { return 0; }
		}

		/// <summary>
		/// まだ1回もプレイを終えていない（チュートリアルを表示する）
		/// </summary>
		public bool isTutorial
		{
			get { return SaveData.PlayCount == 0; }
		}

		/// <summary>
		/// リトライ3回ごとに動画広告を表示する
		/// </summary>
		public bool ShouldShowMovie
		{
			get { return SaveData.RetryCount % 3 == 0; }
		}

		/// <summary>
		/// Loads the assets and the save data (a new one when there is none). Everything loads at
		/// once, so the data is ready as soon as StartCoroutine returns.
		/// </summary>
		public IEnumerator Init()
		{
			ApplicationInformation = Resources.Load<ApplicationInformation>(GameConstants.APP_INFORMATION_RELATIVE_PATH);
			StageInformation = Resources.Load<StageInformation>(GameConstants.STAGE_INFORMATION_RELATIVE_PATH);

			if (File.Exists(GameConstants.SAVE_DATA_PATH))
			{
				SaveData = JsonUtility.FromJson<SaveData>(File.ReadAllText(GameConstants.SAVE_DATA_PATH));
			}
			else
			{
				SaveData = new SaveData();
				SaveData.InitializeAllData();
			}

			if (!SaveData.ScoreInitialized)
			{
				SaveData.ScoreInitialize();
			}

			yield break;
		}

		/// <summary>
		/// セーブデータを書き込む
		/// </summary>
		public void WriteSaveData()
		{
			SaveData.lastDate = DateTime.UtcNow.Ticks;

			Directory.CreateDirectory(Path.GetDirectoryName(GameConstants.SAVE_DATA_PATH));
			File.WriteAllText(GameConstants.SAVE_DATA_PATH, JsonUtility.ToJson(SaveData));
		}

		/// <summary>
		/// Puts the score into the mode's best table when it ranks (time attack: the lower time is
		/// better; endless: the higher score), dropping the last, and reports it to the mode's
		/// leaderboard.
		/// </summary>
		public void SaveScoreDataForNo3(int score, GameManager.ModeEnum mode)
		{
			bool isTimeAttack = mode == GameManager.ModeEnum.TimeAttack;
			int[] scores = isTimeAttack ? SaveData.ScoreInTimeAttack : SaveData.ScoreInEndless;

			for (int i = 0; i < scores.Length; i++)
			{
				if (isTimeAttack ? score < scores[i] : score > scores[i])
				{
					for (int k = scores.Length - 1; k > i; k--)
					{
						scores[k] = scores[k - 1];
					}
					scores[i] = score;
					break;
				}
			}

			RankingUtility.ReportScore(score, RankingUtility.getLeaderBoardId((int)mode));
		}

		/// <summary>
		/// The first stage is always playable; any other once the stage before it is cleared.
		/// </summary>
		public bool IsActiveStage(int stageIndex)
		{
			if (stageIndex == 0)
			{
				return true;
			}
			return stageIndex - 1 < SaveData.stageClearFlag.Count && SaveData.stageClearFlag[stageIndex - 1];
		}

		/// <summary>
		/// ステージをクリア済みにする
		/// </summary>
		public void SetClearStage(int stageIndex)
		{
			while (SaveData.stageClearFlag.Count <= stageIndex)
			{
				SaveData.stageClearFlag.Add(false);
			}
			SaveData.stageClearFlag[stageIndex] = true;
		}

		/// <summary>
		/// Keeps the stage's best score and the overall high score; -1 marks a stage with none yet.
		/// </summary>
		public void SaveScore(int stageIndex, long score)
		{
			while (SaveData.stageHighScoreList.Count <= stageIndex)
			{
				SaveData.stageHighScoreList.Add(-1);
			}

			if (score > SaveData.stageHighScoreList[stageIndex])
			{
				SaveData.stageHighScoreList[stageIndex] = score;
			}
			if (score > SaveData.highScore)
			{
				SaveData.highScore = score;
			}
		}
	}
}
