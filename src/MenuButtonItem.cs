/*
 * Stage-select button. It shows its 1-based stage number, is clickable only when core data marks
 * that stage active, and on press hands the 0-based index to the current menu layer.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class MenuButtonItem : MonoBehaviour
{

    /// <summary>
    /// 1-based: stage 1 maps to index 0 in CoreData and StageManager.
    /// </summary>
    public int stageNumber = 1;

    public bool IsActive
    {
        get
        {
            return CoreData.Instance.IsActiveStage(this.stageNumber - 1);
        }
    }

    public void UpdateLabel()
    {
        gameObject.GetComponent<Button>().interactable = IsActive;
        gameObject.GetComponentInChildren<Text>().text = this.stageNumber.ToString();
    }


    /// <summary>
    /// Refreshed on every enable, so newly unlocked stages show when the menu reappears.
    /// </summary>
    void OnEnable()
    {
        UpdateLabel();
    }

    public void OnPress()
    {
        // Does nothing if the current layer is not a MenuLayer.
        var menu = Manager<LayerManager>.Instance.CurrentLayer as MenuLayer;
        if(menu != null)
        {
            menu.OnPressStageButton(this.stageNumber -1);
        }
    }

}
