/*
 * Fades the object in over alphaDuration, then loads the scene named nextStage waitDuration
 * seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class IntroScript : MonoBehaviour {
	
	public float waitDuration;
	public float alphaDuration;
	public string nextStage;
	
	void Start () {
		TweenAlpha.Begin(gameObject, alphaDuration, 1f);
		
		StartCoroutine(changeScene());
	}
	
	IEnumerator changeScene () {
		yield return new WaitForSeconds (waitDuration);
		Application.LoadLevel(nextStage);
	}
	
}
