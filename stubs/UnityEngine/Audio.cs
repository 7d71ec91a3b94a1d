// Stand-in for part of the Unity engine: AudioSource and AudioClip. Nothing is heard; a source plays
// for its clip's length in game time (Time.time).
namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		bool playing, paused;
		float endTime, remaining;

		public bool isPlaying {
			get { return playing && !paused && clip != null && Time.time < endTime; }
		}

		public void Play() {
			playing = true;
			paused = false;
			endTime = Time.time + (clip != null ? clip.length : 0f);
		}

		public void Stop() {
			playing = false;
			paused = false;
		}

		public void Pause() {
			if (isPlaying) {
				paused = true;
				remaining = endTime - Time.time;
			}
		}

		public void UnPause() {
			if (paused) {
				paused = false;
				endTime = Time.time + remaining;
			}
		}
	}
}
