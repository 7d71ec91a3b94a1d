/*
 * Three transition callbacks: transition start, layer switch and transition finished.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public interface ILayerTransitionListener
	{
		void OnTransitionStart ();

		void OnLayerSwitch ();

		void OnTransitionFinished ();
	}
}
