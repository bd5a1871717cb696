/*
 * Runs the title screen: fades itself in and hides the level scroller and portrait. On the first
 * qualifying key press it slides both into place, fades in a shade texture and, half a second
 * later, gives UI keyboard selection to firstSelection.
 */
using UnityEngine;
using System.Collections;

public class MenuScreen : MonoBehaviour {
	
	public GameObject pressAnyBtn;
	
	TweenAlpha alphaTween;
	
	public GameObject lvlScroller;
	public Transform scrollTarget;

	public GameObject shadeTexture;
	public GameObject firstSelection;
	
	bool pressed;
	
	public GameObject zachPort;
	public Transform zachTarget;
	
	public GameObject quitGameUI;

	// Use this for initialization
	void Start () {
		TweenAlpha.Begin(gameObject, 2f, 1f);
		lvlScroller.SetActive(false);
		zachPort.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape and an open quit dialog do not count, and pressed keeps this block to a single
		// run.
		if(Input.anyKeyDown && !pressed && !quitGameUI.activeSelf && !Input.GetKeyDown("escape")) {
			pressAnyBtn.SetActive(false);
			lvlScroller.SetActive(true);
			zachPort.SetActive(true);
			StartCoroutine(enableKeySrc());
			pressed = true;
			TweenPosition.Begin(lvlScroller, 0.6f, scrollTarget.localPosition);
			TweenPosition.Begin(zachPort, 0.6f, zachTarget.localPosition);
			TweenAlpha.Begin(shadeTexture, 0.5f, 1f);
			
		}
	}
	
	IEnumerator enableKeySrc () {
		yield return new WaitForSeconds(0.5f);
		UICamera.selectedObject = firstSelection;
	}
}
