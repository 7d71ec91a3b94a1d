/*
 * Stage-select layer. A stage press stores the index in the stage manager and enters the game
 * layer; back returns to the previous layer.
 */
using UnityEngine;

public class MenuLayer : Layer
{
    public void OnPressStageButton(int stageIndex)
    {
        // The index is stored before the transition to the game layer.
        Manager<StageManager>.Instance.CurrentStageIndex = stageIndex;
        Manager<LayerManager>.Instance.TransitionLayer(LayerType.Game);
    }

    public override LayerType GetLayerType()
    {
        return LayerType.Menu;
    }

    public override void OnEscape()
    {
        Manager<LayerManager>.Instance.TransitionLayer(Manager<LayerManager>.Instance.PrevLayer);
    }
}
