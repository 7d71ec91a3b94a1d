using System;
using System.Collections.Generic;

namespace jp.co.ralrora.unity {
	/// <summary>
	/// プレイヤーがゲームを終了した時、それまでの情報はここにまとめられる
	/// </summary>
	[Serializable]
	public class SaveDataBase {
		/// <summary> クチコミ評価済み </summary>
		public bool areadyReviewed = false;
		/// <summary> BGM音量パラメータ </summary>
		public float bgmVolume = 1.0f;
		/// <summary> SE音量パラメータ </summary>
		public float seVolume  = 1.0f;
		/// <summary> バイブレーション有効 </summary>
		public bool enableVibration  = true;
		/// <summary> ステージクリアフラグリスト </summary>
		public List<bool> stageClearFlag = new List<bool>();
		/// <summary> ステージハイスコアリスト </summary>
		public List<long> stageHighScoreList = new List<long>();
		/// <summary> ハイスコア </summary>
		public long highScore = -1;
		/// <summary> 最後にプレイした時刻（UTC運用） </summary>
		public long lastDate = -1;

		/// <summary>
		/// データを初期化するメソッド
		/// 各セーブデータクラスごとに実装してくだされ
		/// </summary>
		public virtual void InitializeAllData() {
			// areadyReviewed is not reset here, so a review mark survives a data reset.
			bgmVolume         = 1.0f;
			seVolume          = 1.0f;
			enableVibration   = true;
			stageClearFlag.Clear();
			stageHighScoreList.Clear();
			// -1 marks no high score and no last play yet, matching the field defaults.
			highScore         = -1;
			lastDate          = -1;
		}

	}
}
