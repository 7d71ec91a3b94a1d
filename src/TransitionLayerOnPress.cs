/*
 * Button handler that sets the game mode before switching to the configured layer, so the mode is
 * already set when the transition happens.
 */
using UnityEngine;

public class TransitionLayerOnPress : MonoBehaviour
{

    public LayerType nextLayer;
    public GameManager.ModeEnum Mode;

    public void OnPress()
    {
        Manager<GameManager>.Instance.Mode = this.Mode;
        Manager<LayerManager>.Instance.TransitionLayer(nextLayer);
    }
}
