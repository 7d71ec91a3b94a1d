// Layer: base of the screens that LayerManager switches (Init, Title, Menu, Game, Clear).
// While a layer is active, the back key (Escape on Android) goes to its OnEscape.
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public abstract class Layer : MonoBehaviour, ILayerEvent
	{
		/// <summary>
		/// このLayerの種類（LayerManagerの並び順）
		/// </summary>
		public abstract LayerType GetLayerType();

		/// <summary>
		/// Layerが表示された時の処理
		/// </summary>
		public virtual void OnLayerEnable()
		{
		}

		/// <summary>
		/// Layerが非表示になる時の処理
		/// </summary>
		public virtual void OnLayerDisable()
		{
		}

		/// <summary>
		/// バックキーが押された時の処理。既定ではアプリを終了します。
		/// </summary>
		public virtual void OnEscape()
		{
			Application.Quit();
		}

		protected virtual void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnEscape();
			}
		}
	}
}
