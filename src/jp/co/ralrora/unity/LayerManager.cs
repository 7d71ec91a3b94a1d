// レイヤー色々
// ・このレイヤーマネージャーで管理できるレイヤー＝レイヤー切替後に同時に表示されないレイヤーという考え方で設計しております。
// （例）タイトル（Layer1）→設定（Layer2）→プライバシーポリシー（Layer3）と推移してくが、
// 常に表示されるレイヤーはタイトル（Layer1）のみなので、設定（Layer2）とプライバシー（Layer3）はAnimationで切替を行い、表示・非表示を切替ます。
// ・レイヤー間の処理がなければレイヤー移動なしなのでHomeとなっているがLayerTypeから違うLayerへ移動するとすればGame〜GameOverあたりとなります。

using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class LayerManager : Manager<LayerManager>
	{
		// FadeでLayer切替を制御するためのアニメーション
		[SerializeField] private Animator transitionAnimation;

		// シーン内にLayer切替で必要なUIスクリプト達
		[SerializeField] private Layer[] layers;

		/// <summary>
		/// Index into layers; TransitionLayer(LayerType) casts the enum to int, so the array order
		/// must match the LayerType values.
		/// </summary>
		private int currentLayerIndex;
		/// <summary>
		/// Stays -1 until the first TransitionLayer call, so PrevLayer and OnLayerSwitch need a
		/// transition to have happened first.
		/// </summary>
		private int prevLayerIndex = -1;

		// 現在のLayerを取得
		public Layer CurrentLayer
		{
			get { return layers[currentLayerIndex]; }
		}

		// 直前のLayerを取得 さらにLayerTypeを返す
		public LayerType PrevLayer
		{
			get { return layers[prevLayerIndex].GetLayerType(); }
		}

		private void Awake()
		{
			StartLayer(CurrentLayer);
			LayerTransitionController.Instance.onLayerSwitch += OnLayerSwitch;
		}

		// アニメーションのイベントから呼ばれます。
		public void OnLayerSwitch()
		{
			layers [prevLayerIndex].OnLayerDisable ();
			layers[prevLayerIndex].gameObject.SetActive(false);

			StartLayer(CurrentLayer);
		}

		// LayerTypeで次のLayerへ移動
		public Layer TransitionLayer(LayerType layerType)
		{
			return TransitionLayer((int)layerType);
		}

		// int型で次のLayerへ移動
		public Layer TransitionLayer(int index)
		{
			// Only the indices change and the animation trigger is set here; the old layer is
			// disabled and the new one started later in OnLayerSwitch, so the returned
			// CurrentLayer is not active yet.
			prevLayerIndex = currentLayerIndex;
			currentLayerIndex = index;

			transitionAnimation.SetTrigger(GameConstants.LAYER_TRANS_ANIMATION_TRIGGER);

			return CurrentLayer;
		}

		private void StartLayer(Layer layer)
		{
			layer.gameObject.SetActive(true);
			layer.OnLayerEnable ();

			// Entering the Game layer also moves the main camera to z 0 over one second with an
			// easeInQuad tween.
			if (layer.GetLayerType () == LayerType.Game) {
				Debug.Log ("Game へ遷移");
				iTween.MoveTo(Camera.main.gameObject,iTween.Hash("z", 0, "time", 1.0f, "easetype", iTween.EaseType.easeInQuad));
			}
		}
	}
}
