// Dialog: base of the dialogs that DialogManager opens. Each open and close is counted by
// DialogManager, which tells its listeners (banner ads hide while any dialog is open).
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class Dialog : MonoBehaviour
	{
		/// <summary>
		/// ダイアログを開く
		/// </summary>
		public virtual void Open()
		{
			// ShowCustomDialog opens without activating the object, so the dialog shows itself.
			gameObject.SetActive(true);
			Manager<DialogManager>.Instance.OnDialogOpen();

			Animator animator = GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetTrigger(GameConstants.DIALOG_OPEN_ANIMATION_TRIGGER);
			}
		}

		/// <summary>
		/// ダイアログを閉じる
		/// </summary>
		public virtual void Close()
		{
			Animator animator = GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetTrigger(GameConstants.DIALOG_CLOSE_ANIMATION_TRIGGER);
			}

			Manager<DialogManager>.Instance.OnDialogClose();
			// DialogManager.CloseLoadingDialog reads activeInHierarchy to know it is closed.
			gameObject.SetActive(false);
		}
	}
}
