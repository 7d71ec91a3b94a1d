// NativeViewRenderer: a view the native side draws over the Unity screen (a banner ad).
// NativeViewController calls OnViewDisable while a dialog is open and OnViewActive after.
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class NativeViewRenderer : MonoBehaviour
	{
		/// <summary>
		/// ビューを再表示する時の処理
		/// </summary>
		public virtual void OnViewActive()
		{
		}

		/// <summary>
		/// ビューを隠す時の処理
		/// </summary>
		public virtual void OnViewDisable()
		{
		}
	}
}
