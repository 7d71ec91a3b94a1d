// Stand-in for the ADFURiKUN movie reward plug-in (a MonoBehaviour the host places in the scene): the
// network is not rebuilt; a movie is prepared once a source object is set and "plays" for a few
// seconds of game time, reporting each status to the source object as the SDK does.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus {
		NotPrepared,
		PrepareSuccess,
		StartPlaying,
		FinishedPlaying,
		FailedPlaying,
		AdClose,
	}

	/// <summary>Seconds of game time from the start of a movie to its end.</summary>
	const float MovieSeconds = 3f;

	/// <summary>The object told of each status through MovieRewardCallback.</summary>
	public GameObject srcObject;

	/// <summary>A movie is ready to play (false while one plays).</summary>
	public bool prepared;

	public void setMovieRewardSrcObject(GameObject obj) {
		srcObject = obj;
		prepared = true;
		EngineLoop.Invoke(() => Send(ADF_MovieStatus.PrepareSuccess));
	}

	public bool isPreparedMovieReward() {
		return prepared;
	}

	/// <summary>
	/// StartPlaying on a later frame (the movie covers the game, which is paused), FinishedPlaying after
	/// MovieSeconds, then, on the next frame, the game resumes and AdClose follows.
	/// </summary>
	public void playMovieReward() {
		prepared = false;
		Debug.Log("[Ad] Adfurikun movie starts");
		EngineLoop.Invoke(() => {
			EngineLoop.SendApplicationPause(true);
			Send(ADF_MovieStatus.StartPlaying);
		});
		EngineLoop.Invoke(() => {
			Send(ADF_MovieStatus.FinishedPlaying);
			EngineLoop.Invoke(() => {
				Debug.Log("[Ad] Adfurikun movie closed");
				prepared = true;
				EngineLoop.SendApplicationPause(false);
				Send(ADF_MovieStatus.AdClose);
			});
		}, MovieSeconds);
	}

	public void disposeResource() {
		srcObject = null;
		prepared = false;
	}

	void Send(ADF_MovieStatus status) {
		srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status });
	}
}
