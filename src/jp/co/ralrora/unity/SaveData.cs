/*
 * Serializable save record holding a simple-mode flag, play and retry counts, and two per-mode
 * score arrays sized by CoreData.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	[System.Serializable]
	public class SaveData : SaveDataBase
    {
		/// <summary>
		/// Starts with an empty handler so raising it needs no null check; the simpleMode setter
		/// raises it on every set, even an unchanged value, including during InitializeAllData.
		/// </summary>
		public event System.Action OnChanged = () => {};

		[HideInInspector]
		public bool _simpleMode;
		/// <summary>
		/// どんな時でもだいたい読み込まれている設定を入れる場所
		/// </summary>
		public bool simpleMode {
			get { return _simpleMode; }
			set  { _simpleMode = value; OnChanged(); }
		}

		public int PlayCount;

		public int RetryCount;

		public int[] ScoreInTimeAttack = new int[CoreData.Instance.ScoreStorageRange];
		public int[] ScoreInEndless = new int[CoreData.Instance.ScoreStorageRange];

		public bool ScoreInitialized;

		public override void InitializeAllData()
        {
            base.InitializeAllData();
			simpleMode = false;
			PlayCount = 0;
			RetryCount = 0;
			ScoreInitialize();
        }

		/// <summary>
		/// Replaces both arrays with new ones of ScoreStorageRange length and fills each slot with
		/// that mode's initial score.
		/// </summary>
		public void ScoreInitialize()
        {
			ScoreInitialized = true;
			ScoreInTimeAttack = new int[CoreData.Instance.ScoreStorageRange];
			ScoreInEndless = new int[CoreData.Instance.ScoreStorageRange];

			for (int i = 0; i < CoreData.Instance.ScoreStorageRange; i++) {
				ScoreInTimeAttack[i] = CoreData.Instance.TimeAttackInitializeScore;
				ScoreInEndless[i] = CoreData.Instance.EndlessInitializeScore;
			}
		}
	}
}
