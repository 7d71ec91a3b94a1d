// AudioElement: one sound of the game, beside its AudioSource. It registers with AudioManager,
// which pauses and resumes all of them and applies the master volume of each AudioType.
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class AudioElement : MonoBehaviour
	{
		[SerializeField] private AudioType audioType = AudioType.SE;

		/// <summary>
		/// このAudio自体の音量（総合ボリュームと掛け合わせる）
		/// </summary>
		[SerializeField] private float volume = 1.0f;

		private AudioSource audioSource;

		/// <summary>
		/// Set only by Pause, so a paused sound does not count as finished.
		/// </summary>
		private bool isPaused;

		public AudioSource AudioSource
		{
			get { return audioSource; }
		}

		/// <summary>
		/// 再生が終わっているかどうか
		/// </summary>
		public bool IsFinished
		{
			get { return !isPaused && !audioSource.isPlaying; }
		}

		void Awake()
		{
			audioSource = GetComponent<AudioSource>();
			Manager<AudioManager>.Instance.RegisterAudioElement(this);
			OnVolumeChanged();
		}

		void OnDestroy()
		{
			// When the whole scene is torn down, AudioManager may already be gone.
			if (Manager<AudioManager>.Instance)
			{
				Manager<AudioManager>.Instance.UnregisterAudioElement(this);
			}
		}

		public void Play()
		{
			isPaused = false;
			audioSource.Play();
		}

		public void Stop()
		{
			isPaused = false;
			audioSource.Stop();
		}

		public void Pause()
		{
			// Only a playing sound is paused, so Resume does not start the ones that were silent.
			if (audioSource.isPlaying)
			{
				audioSource.Pause();
				isPaused = true;
			}
		}

		public void Resume()
		{
			if (isPaused)
			{
				isPaused = false;
				audioSource.UnPause();
			}
		}

		/// <summary>
		/// 総合ボリュームが変わった時の処理
		/// </summary>
		public void OnVolumeChanged()
		{
			float masterVolume = (audioType == AudioType.BGM) ? Manager<AudioManager>.Instance.MasterBgmVolume : Manager<AudioManager>.Instance.MasterSeVolume;
			audioSource.volume = volume * masterVolume;
		}
	}
}
