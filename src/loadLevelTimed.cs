/*
 * Loads the named level a set number of seconds after Start; the wait uses scaled time, so a
 * timeScale of 0 holds it.
 */
using UnityEngine;
using System.Collections;

public class loadLevelTimed : MonoBehaviour {
	
	public string levelToload;
	public float time;
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(loadLevel());
	}
	
	IEnumerator loadLevel()
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(levelToload);
	}
}
