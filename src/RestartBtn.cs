/*
 * After waitTime seconds, any key press stores the scroll bar's value under scrollValue, shows the
 * optional loading label and loads sceneToLoad.
 */
using UnityEngine;
using System.Collections;

public class RestartBtn : MonoBehaviour {
	
	bool ready;
	public string sceneToLoad;
	public GameObject loadingLabel;
	
	public UIScrollBar scrlScr;
	
	public float waitTime = 3.0f;
	
	// Use this for initialization
	void Start () {
		ready = false;
		StartCoroutine(waitToLoad());
		if(loadingLabel != null) {
		    loadingLabel.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Until waitToLoad sets ready, key presses are ignored.
		if(Input.anyKeyDown && ready) {
			
			PlayerPrefs.SetFloat("scrollValue", scrlScr.scrollValue);
			
		    if(loadingLabel != null) {
	    	    loadingLabel.SetActive(true);
			}
			Application.LoadLevel(sceneToLoad);
		}
	}
	
	
	IEnumerator waitToLoad () {
		yield return new WaitForSeconds(waitTime);
		ready = true;
	}
}
