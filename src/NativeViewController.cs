/*
 * Hides native views while any dialog is open and restores them afterwards. When a dialog opens,
 * it records each listed view that is active and disables it. When all dialogs have closed, it
 * reactivates exactly the recorded views and clears the record. Both steps do nothing while this
 * object is inactive in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

public class NativeViewController : MonoBehaviour, IDialogEventListener
{

    [SerializeField]
    private List<NativeViewRenderer> targets;

    /// <summary>
    /// Only views this controller hid are kept here, so views that were already hidden stay hidden
    /// on restore.
    /// </summary>
    List<NativeViewRenderer> disabled = new List<NativeViewRenderer>();
    void Awake()
    {
        Manager<DialogManager>.Instance.RegisterEventListener(this);
    }

    #region IDialogEventListener
    public void OnAnyDialogOpen()
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        GameUtility.ManipulateListedObjects(targets, (obj) =>
        {
            // Null entries and views that are already inactive are skipped.
            if (obj != null && obj.gameObject.activeInHierarchy)
            {
                disabled.Add(obj);
                obj.OnViewDisable();
            }
        });
    }

    public void OnAllDialogClose()
    {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        GameUtility.ManipulateListedObjects(disabled, (obj) =>
        {
            obj.OnViewActive();
        });
        disabled.Clear();
    }
    #endregion
}
