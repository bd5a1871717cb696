/*
 * Fades the object in on start, then fades it out once timeToStay seconds have passed since Start,
 * fade-in included.
 */
using UnityEngine;
using System.Collections;

public class FadePrompt : MonoBehaviour {

	public float timeToStay;
	public float fadeTime;
	
	
	void Start () {
		TweenAlpha.Begin(gameObject, fadeTime, 1f);
		StartCoroutine(fadeThisOut());
	}
	
	 
	IEnumerator fadeThisOut () {
	    yield return new WaitForSeconds(timeToStay);
		TweenAlpha.Begin(gameObject, fadeTime, 0f);
	}
}
