using System.IO;
using UnityEngine;

namespace jp.co.ralrora.unity {
	/// <summary>
	/// ゲーム定数クラス
	/// </summary>
	public static class GameConstants {
    /// <summary> セーブデータを保存するディレクトリ名 </summary>
    public static readonly string SAVE_DATA_DIRECTORY_NAME   = "local_data";
    /// <summary> セーブデータのファイル名 </summary>
    public static readonly string SAVE_DATA_FILE_NAME        = "data";
    /// <summary> セーブデータの拡張子 </summary>
    public static readonly string SAVE_DATA_EXTENSION        = "bin";
    /// <summary> セーブデータのフルパス名 </summary>
    public static readonly string SAVE_DATA_PATH = Path.Combine(UnityEngine.Application.persistentDataPath, string.Format("{0}/{1}.{2}", SAVE_DATA_DIRECTORY_NAME, SAVE_DATA_FILE_NAME, SAVE_DATA_EXTENSION));
		/// <summary> ステージ情報の相対パス </summary>
		public static readonly string STAGE_INFORMATION_RELATIVE_PATH = "data/StageInformation";
		/// <summary> ゲーム情報の相対パス </summary>
		public static readonly string APP_INFORMATION_RELATIVE_PATH = "data/ApplicationInformation";

		//=== アニメーション関連 ===
		/// <summary> レイヤー共通のトランジションアニメーショントリガ </summary>
		public static readonly string LAYER_TRANS_ANIMATION_TRIGGER = "Start";
		/// <summary> ダイアログ共通のOpenアニメーショントリガ </summary>
		public static readonly string DIALOG_OPEN_ANIMATION_TRIGGER = "Open";
		/// <summary> ダイアログ共通のCloseアニメーショントリガ </summary>
		public static readonly string DIALOG_CLOSE_ANIMATION_TRIGGER = "Close";
		/// <summary> リザルト表示のアニメーショントリガ </summary>
		public static readonly string RESULT_SCREEN_ANIMATION_TRIGGER = "Start";

		//=== スクリーンキャプチャ関連 ===
    /// <summary> タイトル画面キャプチャファイル名</summary>
    public static readonly string TITLE_CAPTURE_FILE_NAME        = "screen_capture_title.png";
    /// <summary> ゲーム画面中キャプチャファイル名</summary>
    public static readonly string IN_GAME_CAPTURE_FILE_NAME         = "screen_capture_ingame.png";
    /// <summary> クリアリザルト画面キャプチャファイル名</summary>
    public static readonly string CLEARED_CAPTURE_FILE_NAME      = "screen_capture_cleared.png";
    /// <summary> ゲームオーバーリザルト画面キャプチャファイル名</summary>
    public static readonly string GAMEOVER_CAPTURE_FILE_NAME     = "screen_capture_gameover.png";
	}
}
