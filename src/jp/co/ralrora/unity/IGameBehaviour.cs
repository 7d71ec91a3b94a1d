/*
 * Seven game lifecycle callbacks an implementer must provide: start, pause, resume, clear, game
 * over, reset and quit.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public interface IGameBehaviour
	{
		void OnGameBehaviourStart ();

		void OnGameBehaviourPause ();

		void OnGameBehaviourResume ();

		void OnGameBehaviourClear ();

		void OnGameBehaviourGameOver ();

		void OnGameBehaviourReset ();

		void OnGameBahviourQuit ();
	}

}
