/*
 * Callbacks a layer receives when it is enabled or disabled.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public interface ILayerEvent
	{
		void OnLayerEnable ();

		void OnLayerDisable ();
	}

}
