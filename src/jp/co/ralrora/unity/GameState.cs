/*
 * Five game states, numbered 0 to 4; Idle is the default value.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{		
	public enum GameState
	{
		Idle,
		Running,
		Pause,
		Clear,
		GameOver,
	}
}
