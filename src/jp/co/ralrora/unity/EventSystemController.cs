/*
 * Switches the scene's EventSystem object on and off as InputManager reports input becoming
 * enabled or disabled; it finds the EventSystem and registers with InputManager in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace jp.co.ralrora.unity
{
	public class EventSystemController : MonoBehaviour, IInputStatusListener
	{
		private EventSystem eventSystem;

		void Awake()
		{
			eventSystem = FindObjectOfType<EventSystem>();

			Manager<InputManager>.Instance.RegisterInputStatusListener(this);
		}

		public void OnInputEnable()
		{
			eventSystem.gameObject.SetActive(true);
		}

		public void OnInputDisable()
		{
			eventSystem.gameObject.SetActive(false);
		}
					
	}
}
