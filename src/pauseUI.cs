/*
 * Shows or hides the pause screen, setting timeScale to 0 or back to the value recorded at Start.
 */
using UnityEngine;

public class pauseUI : MonoBehaviour 
{
	public GameObject pauseScreen;
	public bool isPaused;
	
	float normalTime;
	
	public bool canPause;
	
	void Start () 
	{
		normalTime = Time.timeScale;
		canPause = true;
	}
	
	public void screenPause(bool paus)
	{
		// Clears the UI selection so no button stays selected across the pause change.
		UICamera.selectedObject = null;
		pauseScreen.SetActive(paus);
		isPaused = paus;
		
		if(paus)
		{
			Time.timeScale = 0.0f;
		}
		else
		{
			Time.timeScale = normalTime;
		}	
	}
}
