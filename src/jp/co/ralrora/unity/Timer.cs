// Timer: GameManager's play clock. It counts game time while running.
using UnityEngine;

namespace jp.co.ralrora.unity
{
	public class Timer : MonoBehaviour
	{
		private float currentTime;
		private bool isRunning;

		/// <summary>
		/// 計測した時間（秒）
		/// </summary>
		public float CurrnetTimeData
		{
			get { return currentTime; }
		}

		void Update()
		{
			if (isRunning)
			{
				currentTime += Time.deltaTime;
			}
		}

		/// <summary>
		/// 0から計測を始める
		/// </summary>
		public void StartTimer()
		{
			currentTime = 0f;
			isRunning = true;
		}

		public void StopTimer()
		{
			isRunning = false;
		}

		/// <summary>
		/// 止めた時間から計測を続ける
		/// </summary>
		public void ResumeTimer()
		{
			isRunning = true;
		}
	}
}
