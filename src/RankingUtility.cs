/*
 * Wraps Google Play Games sign-in, leaderboard display and score reporting behind static methods.
 * Start calls Auth, which activates the platform and begins authentication. The result callback
 * marks authentication finished and passes the success flag to authCallBack. ShowLeaderboardUI and
 * ReportScore do nothing until that flag is set, and each report's result goes to reportCallBack.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

using GooglePlayGames.BasicApi;

/// <summary>
/// Utility.
/// ローカルユーザー認証・認証完了通知コールバック
/// スコア報告・スコア報告完了通知コールバック
/// リーダーボード起動処理
/// </summary>
public class RankingUtility: MonoBehaviour

{  
	public delegate void AuthCallBack(bool success);  
	public static AuthCallBack authCallBack = null;

	public delegate void ReportCallBack (bool success);
	public static ReportCallBack reportCallBack = null;

	/// <summary>
	/// Set once the authentication callback has run, whether authentication succeeded or failed;
	/// Auth clears it.
	/// </summary>
	private static bool _authFinish = false;

	// Use this for initialization
	void Start () {
		Auth ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 認証
	/// </summary>
	public static void Auth()
	{  
		_authFinish = false;

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.Build();


		// Enable debugging output (recommended)
		PlayGamesPlatform.DebugLogEnabled = true;

		// Initialize and activate the platform
		PlayGamesPlatform.InitializeInstance(config);

		// Activate makes Play Games the Social.Active platform, so the later Social calls go
		// through it.
		PlayGamesPlatform.Activate();

		Social.localUser.Authenticate(ProcessAuthentication);
		Debug.Log("Call Auth");
	}  

	public static bool CheckAuthFinish()
	{
		return _authFinish;
	}

	 /// <summary>
	 /// 認証完了通知コールバック
	 /// </summary>
	 /// <param name="success">If set to <c>true</c> success.</param>
	 private static void ProcessAuthentication(bool success)
	 {
		 _authFinish = true;
		 // authCallBack receives the success flag before anything is logged.
		 if (authCallBack != null) {
			 authCallBack (success);
		 }
		 if(success) 
		 {
			 Debug.Log("Authenticated, checking achievements");
		 }
		 else
		 {
			 Debug.Log("Failed to authenticate");
		 }
	 }  

	public static void ShowLeaderboardUI(string leaderBoardId = null)
	{
		if (!_authFinish) {
			return;
		}
		// A non-empty id opens that one board through Play Games; a null or empty id shows the
		// general leaderboard UI.
		if (leaderBoardId != null && leaderBoardId != string.Empty) {
			if (_authFinish) {
				PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderBoardId);
			}
		} else {
			Social.ShowLeaderboardUI ();
		}
	}

	public static void ReportScore(long score, string leaderboardID)
	{  
		if (!_authFinish) {
			return;
		}
		Debug.Log("スコア " + score + " を次の Leaderboard に報告します。" + leaderboardID);  
		// With a null or empty id, nothing is reported and reportCallBack is not called.
		if (leaderboardID != null && leaderboardID != string.Empty) {
			Social.ReportScore (score, leaderboardID, ProcessReportScore);
		}
	} 

	private static void ProcessReportScore(bool success)
	{
		if (reportCallBack != null) {
			reportCallBack (success);
		}
		if (success) {
			Debug.Log ("Report OK");
		} else {
			Debug.Log ("Report NG");
		}
	}

	public static string getLeaderBoardId(int stage){
		string[] leaderBoardIds = {
			"YOUR_LEADERBOARD_ID_0", "YOUR_LEADERBOARD_ID_1"
		};
		// Stages 0 and 1 map to the two ids, and any other stage throws IndexOutOfRangeException.
		return leaderBoardIds[stage];
	}
}
