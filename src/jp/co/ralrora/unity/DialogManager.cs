/*
 * Counts how many dialogs are open and tells registered IDialogEventListener objects when any
 * dialog opens and when the last one closes. It also holds the scene's fixed dialogs plus a list
 * of custom ones. Each Show method activates its dialog's GameObject, opens it and returns it so
 * the caller can set it up further. The count relies on OnDialogOpen and OnDialogClose being
 * called in pairs, because OnAllDialogClose fires only when a close brings it to exactly zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public class DialogManager : Manager<DialogManager>
	{
		[SerializeField] private CommonDialog		commonDialog;
		[SerializeField] private OptionDialog		optionDialog;
		[SerializeField] private LoadDialog			loadDialog;
		[SerializeField] private HelpDialog			helpDialog;
		[SerializeField] private WebViewDialog		webViewDialog;
		[SerializeField] private InquiryMailDialog	inquiryMailDialog;
		[SerializeField] private ReviewRequestDialog reviewRequestDialog;

		[SerializeField] private List<Dialog> customDialogs = new List<Dialog>();

		private List<IDialogEventListener> listeners = new List<IDialogEventListener>();

		/// <summary>
		/// Number of OnDialogOpen calls not yet matched by OnDialogClose; for example, two opens
		/// and one close leave 1, so IsDialogOpened stays true.
		/// </summary>
		private int dialogOpenCount;

		/// <summary>
		/// ダイアログが1枚でも開いているかどうかの状態
		/// </summary>
		public bool IsDialogOpened
		{
			get { return dialogOpenCount != 0; }
		}

		/// <summary>
		/// リスナーを登録
		/// </summary>
		/// <param name="listener">Listener.</param>
		public void RegisterEventListener(IDialogEventListener listener)
		{
			if (listeners.Contains(listener))
			{
				Debug.LogWarning("[DialogManager] Abort register because object already registered...");
				return;
			}

			listeners.Add(listener);
		}

		/// <summary>
		/// リスナーを登録解除
		/// </summary>
		/// <param name="listener">Listener.</param>
		public void UnregisterEventListener(IDialogEventListener listener)
		{
			if (!listeners.Contains(listener))
			{
				Debug.LogWarning("[DialogManager] Can not unregister because object was not registered...");
				return;
			}

			listeners.Remove(listener);
		}

		/// <summary>
		/// ダイアログが開かれて時の処理
		/// </summary>
		public void OnDialogOpen()
		{
			// The count is raised before listeners run, so a listener reading IsDialogOpened
			// already sees true; every nested open notifies again.
			dialogOpenCount++;

			GameUtility.ManipulateListedObjects(
				this.listeners,
				(listener) =>
				{
					listener.OnAnyDialogOpen();
				}
			);
		}

		/// <summary>
		/// ダイアログが閉じられて時の処理
		/// </summary>
		public void OnDialogClose()
		{
			// With two dialogs open, the first close leaves 1 and sends nothing; the second
			// reaches 0 and triggers OnAllDialogClose.
			dialogOpenCount--;

			// 開いているダイアログの数が0だった場合、全て閉じられたことを登録オブジェクトに伝える
			if (dialogOpenCount == 0)
			{
				GameUtility.ManipulateListedObjects(
					this.listeners,
					(listener) =>
					{
						listener.OnAllDialogClose();
					}
				);
			}
		}

		// ダイアログ専用メソッド ///////////

		public CommonDialog ShowCommonDialog(Action onPressOK, Action onPressNo = null)
		{
			commonDialog.gameObject.SetActive(true);
			commonDialog.Open(onPressOK, onPressNo);
			return commonDialog;
		}

		public OptionDialog ShowOptionDialog()
		{
			optionDialog.gameObject.SetActive(true);
			optionDialog.Open();
			return optionDialog;
		}

		public LoadDialog ShowLoadDialog(string text)
		{
			loadDialog.gameObject.SetActive(true);
			loadDialog.Open(text);
			return loadDialog;
		}

		/// <summary>
		/// CoreScoreManager専用
		/// 通信エラーダイアログを閉じるため
		/// </summary>
		public void CloseLoadingDialog()
		{
			// If the loading dialog's object is not active in the hierarchy, this returns without
			// calling Close.
			if (!loadDialog.gameObject.activeInHierarchy)
			{
				return;
			}

			loadDialog.Close();
		}

		public HelpDialog ShowHelpDialog()
		{
			helpDialog.gameObject.SetActive(true);
			helpDialog.Open();
			return helpDialog;
		}

		public WebViewDialog ShowWebViewDialog(string url = "")
		{
			webViewDialog.gameObject.SetActive(true);

			// A null or empty url, including the default argument, selects the parameterless Open;
			// any other text goes to Open(url).
			if (string.IsNullOrEmpty(url))
			{
				webViewDialog.Open();
			}
			else
			{
				webViewDialog.Open(url);
			}

			return webViewDialog;
		}

		public InquiryMailDialog ShowInquiryMailDialog()
		{
			inquiryMailDialog.gameObject.SetActive(true);
			inquiryMailDialog.Open();
			return inquiryMailDialog;
		}

		public ReviewRequestDialog ShowReviewRequestDialog()
		{
			reviewRequestDialog.gameObject.SetActive(true);
			reviewRequestDialog.Open();
			return reviewRequestDialog;
		}

		/// <summary>
		/// The scene lists its custom dialogs in customDialogs, and index is the position in that
		/// list; Dialog.Open activates the dialog's object itself.
		/// </summary>
		public Dialog ShowCustomDialog(int index)
		{
			// index must lie in 0..customDialogs.Count-1, otherwise the List indexer throws
			// ArgumentOutOfRangeException.
			customDialogs [index].Open ();

			return customDialogs[index];
		}

		public void CloseCustomDialog(int index)
		{
			// Same index rule as ShowCustomDialog; unlike CloseLoadingDialog, Close is called
			// without checking whether the dialog is active.
			customDialogs [index].Close ();
		}
	}
}
