/*
 * Layer shown once every stage is cleared; its button handler sends the player back to the title
 * layer.
 */
using UnityEngine;

public class ClearLayer : Layer
{
    public override LayerType GetLayerType()
    {
        return LayerType.Clear;
    }
    public void OnPressTitleButton()
    {
        Manager<LayerManager>.Instance.TransitionLayer(LayerType.Title);
    }
}
