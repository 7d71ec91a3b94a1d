/*
 * Asset that lists the stages, each with an identifier and a label, and reads the stage count from
 * that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.ralrora.unity {
	/// <summary>
	/// ステージ情報をまとめたクラス。
	/// </summary>
	public class StageInformation : ScriptableObject {
		/// <summary>
		/// Marked Serializable so Unity can store each entry inside the asset.
		/// </summary>
		[Serializable]
		public class Stage {
			/// <summary>識別文字。</summary>
			public string identifier;
			/// <summary>文字ラベル。</summary>
			public string label;
		};
		/// <summary>ステージ一覧。</summary>
		public List<Stage> stageList;

		/// <summary>ステージ数。</summary>
		public int StageCount {
			get { return stageList.Count; }
		}
	}
}
