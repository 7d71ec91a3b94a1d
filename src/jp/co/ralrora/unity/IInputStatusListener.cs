/*
 * Two callbacks, one for when input is enabled and one for when it is disabled.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public interface IInputStatusListener
	{
		void OnInputEnable ();
		void OnInputDisable ();

	}
}
