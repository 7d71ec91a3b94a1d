using System.Collections.Generic;
using UnityEngine;
using jp.co.ralrora.ad.MiniJSON;

namespace jp.co.ralrora
{
		/// <summary>
		/// スポット情報.
		/// </summary>
		public class SpotInformation : ScriptableObject
		{
				/// <summary>
				/// スポットの識別子. Scene作成時に, 選択可能なスポットを就活するために使用.
				/// </summary>
				public string identifier = string.Empty;
				
				/// <summary>
				/// 広告情報登録リスト
				/// </summary>
				public List<AdInformation> ads = new List<AdInformation>();
				
				/// <summary>
				/// 振り分け確率を使用するか
				/// </summary>
				public bool useLottery;
				
				/// <summary>
				/// 振り分け確率のスケールテーブル
				/// </summary>
				public List<float> probabilityTable = new List<float>();
		}
}
