/*
 * Shows a tutorial label by firing its Animator trigger on a raised canvas order. After a delay,
 * it tweens the anchored y to 100 and then restores the lower order.
 */
using UnityEngine;
using System.Collections;
using jp.co.ralrora.unity;

public class TutorialText : MonoBehaviour {
	public Canvas ParentCanvas;
	public RectTransform Rect;
	public Animator Anim;
  
	public void Show() {
		ParentCanvas.sortingOrder = 14;
		Anim.enabled = true;
		Anim.SetTrigger("Show");
	}
	
	void _OnUpdate(float value) {
		Vector2 pos = Rect.anchoredPosition;
		pos.y = value;
		Rect.anchoredPosition = pos;
	}

	void _OnComplete() {
		ParentCanvas.sortingOrder = 12;
	}

	void _Hide() {
		// The Animator is disabled before the tween takes over the anchored position.
		Anim.enabled = false;
		// iTween calls _OnUpdate and _OnComplete by name, so renaming either one silently breaks
		// the hide.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", Rect.anchoredPosition.y, "to", 100, "time", 0.2f,"onupdate", "_OnUpdate", "oncomplete", "_OnComplete"));
	}
  
	public void Hide(float delay) {
		this.StartCoroutine(WaitHide(delay));
	}

	IEnumerator WaitHide(float delay) {
		yield return new WaitForSeconds(delay);
		this._Hide();
	}
}
