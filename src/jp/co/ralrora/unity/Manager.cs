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
				// The cast uses Unity's null check, so a destroyed instance is also treated as
				// missing and looked up again.
				if ((UnityEngine.Object)instance == null)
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
