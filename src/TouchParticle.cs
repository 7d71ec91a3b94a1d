/*
 * When the primary button is pressed outside simple mode, spawns the touch particle prefab at the
 * pressed point, parented under this object.
 */
using UnityEngine;
using jp.co.ralrora.unity;

public class TouchParticle : MonoBehaviour {
	public Camera RenderCamera;

	public GameObject m_TouchParticle;

	void LateUpdate() {
		if(!CoreData.Instance.SaveData.simpleMode && Input.GetMouseButtonDown(0)) {
			// Adding the camera's forward vector changes the screen z, which ScreenToWorldPoint
			// reads as the distance in front of the camera.
			Vector3 worldPos = RenderCamera.ScreenToWorldPoint(Input.mousePosition + RenderCamera.transform.forward);
			GameObject particle = Instantiate(m_TouchParticle);
			particle.transform.parent = this.transform;
			particle.transform.position = worldPos;
		}
	}
}
