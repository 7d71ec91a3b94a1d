using UnityEngine;

namespace jp.co.ralrora.unity
{
	public abstract class Manager<T> : MonoBehaviour where T : Component
	{
		private static T instance;

		/// <summary>
		/// シーン内のインスタンスを取得
		/// </summary>
		public static T Instance
		{
			get
			{
				// Unity's null check treats a destroyed instance as missing too, so it is looked up
				// again.
				if (instance == null)
				{
					// FindObjectOfType can return null when no such component is in the scene, and
					// the lookup is retried on the next access.
					instance = FindObjectOfType<T>();
				}

				return instance;
			}
		}
	}
}
