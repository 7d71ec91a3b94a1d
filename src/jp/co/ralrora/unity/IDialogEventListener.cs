/*
 * Callbacks for when any dialog opens and when all dialogs have closed.
 */
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public interface IDialogEventListener{
		void OnAnyDialogOpen ();

		void OnAllDialogClose ();
	}
}
