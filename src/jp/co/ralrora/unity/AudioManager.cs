/*
 * Keeps the registered AudioElement objects and two master volumes, one for BGM and one for SE.
 * Volume changes, pause and resume are passed to the registered elements through
 * GameUtility.ManipulateListedObjects. Elements only receive them while they are registered
 * through RegisterAudioElement and not yet removed by UnregisterAudioElement. Vibrate does not use
 * the element list and depends only on a save-data flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace jp.co.ralrora.unity
{
	public class AudioManager :	Manager<AudioManager>
	{
		private float masterBgmVolume = 1.0f;
		private float masterSeVolume = 1.0f;

		/// <summary>
		/// RegisterAudioElement adds without a duplicate check, so an element can appear twice, and
		/// one Unregister call removes only its first entry.
		/// </summary>
		private List<AudioElement> audioList = new List<AudioElement>();

		/// <summary>
		/// BGMの総合ボリューム
		/// </summary>
		public float MasterBgmVolume
		{
			get { return masterBgmVolume; }
			set
			{
				// The value is stored through Trim1To0Value before the elements are notified, so
				// the stored master volume is the trimmed one, not the raw value.
				masterBgmVolume = GameUtility.Trim1To0Value(value);

				GameUtility.ManipulateListedObjects
				(
					audioList,
					(audio) =>
					{
						audio.OnVolumeChanged();
					}
				);
			}
		}

		/// <summary>
		/// SEの総合ボリューム
		/// </summary>
		public float MasterSeVolume
		{
			get { return masterSeVolume; }
			set
			{
				masterSeVolume = GameUtility.Trim1To0Value(value);

				GameUtility.ManipulateListedObjects
				(
					audioList,
					(audio) =>
					{
						audio.OnVolumeChanged();
					}
				);
			}
		}

		/// <summary>
		/// AudioElementを登録する
		/// </summary>
		/// <param name="audio">Audio.</param>
		public void RegisterAudioElement(AudioElement audio)
		{
			audioList.Add(audio);
		}

		/// <summary>
		/// AudioElementを登録解除する
		/// </summary>
		/// <param name="audio">Audio.</param>
		public void UnregisterAudioElement(AudioElement audio)
		{
			if (!audioList.Contains(audio))
			{
				Debug.LogWarning("[AudioManager] Can not unregister because object was not registered...");
				return;
			}

			audioList.Remove(audio);
		}

		/// <summary>
		/// 全てのAudioをポーズする
		/// </summary>
		public void Pause()
		{
			GameUtility.ManipulateListedObjects
			(
				audioList,
				(audio) =>
				{
					audio.Pause();
				}
			);
		}

		/// <summary>
		/// 全てのAudioを再開する
		/// </summary>
		public void Resume()
		{
			GameUtility.ManipulateListedObjects
			(
				audioList,
				(audio) =>
				{
					audio.Resume();
				}
			);
		}

		/// <summary>
		/// 端末のバイブレーションを再生する
		/// </summary>
		public void Vibrate()
		{
			// The flag is read from CoreData on every call, so changing it in save data takes
			// effect at the next Vibrate.
			if (CoreData.Instance.SaveData.enableVibration)
			{
				Handheld.Vibrate();
			}
		}
	}
}
