using System;
using UnityEngine;

/// <summary>
/// ADFURIKUN動画広告のConfig
/// </summary>
[Serializable]
public class AdfurikunMovieRewardAdConfig
{
	/// <summary>アプリ管理画面で登録した iPhone App ID。 </summary>
    public string iPhoneAppID;
	/// <summary>アプリ管理画面で登録した Android App ID。 </summary>
    public string androidAppID;
}
