using UnityEngine;

namespace jp.co.ralrora.unity {
	/// <summary>
	/// ゲームの基本情報をまとめたクラス。値が必要な場合はこのクラスの値を参照すること。
	/// </summary>
	public class ApplicationInformation : ScriptableObject {
		/// <summary> ゲーム名 </summary>
		public string applicationName;
		/// <summary>iOS storeリンク</summary>
		public string storeUrlIOS;
		/// <summary>android storeリンク</summary>
		public string storeUrlAndroid;
		/// <summary> 問い合わせメールアドレス </summary>
		public string infoMailAddress;
		/// <summary> ゲーム共有時に使用するハッシュタグ </summary>
		public string[] hashTags;
	}
}
