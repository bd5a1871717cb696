/*
 * fadeIn plays a pop animation and fades the label in, then fades it out after timeToStay; isOn
 * stays true until that fade-out has also finished.
 */
using UnityEngine;
using System.Collections;

public class ShowScoreLab : MonoBehaviour {
	
	public float timeToStay;
	public float fadeTime;
	public bool isOn;
	
	public void fadeIn() {
		Animation _anim = GetComponent<Animation>();
		_anim.Play("scorePop");
		isOn = true;
		TweenAlpha.Begin(gameObject, fadeTime, 1f);
		StartCoroutine(fadeThisOut());
	}
	
	IEnumerator fadeThisOut () {
        yield return new WaitForSeconds(timeToStay);
		TweenAlpha.Begin(gameObject, fadeTime, 0f);
	    yield return new WaitForSeconds(fadeTime);
		isOn = false;
	}
}
