// LayerTransitionController: sits on the layer fade's Animator object. The fade animation's event
// calls OnLayerSwitch once the screen is covered, and LayerManager swaps the layers then.
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class LayerTransitionController : Manager<LayerTransitionController>
	{
		public event System.Action onLayerSwitch = () => {};

		// アニメーションのイベントから呼ばれます。
		public void OnLayerSwitch()
		{
			onLayerSwitch();
		}
	}
}
