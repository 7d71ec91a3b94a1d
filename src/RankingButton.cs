using UnityEngine;
using UnityEngine.SceneManagement;

public class RankingButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the view of all leaderboards. It does nothing until authentication has answered.
	/// </summary>
	public void onClick()
	{
		RankingUtility.ShowLeaderboardUI ();
	}
}
