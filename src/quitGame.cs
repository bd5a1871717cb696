/*
 * Escape toggles a quit dialog that stops time. Opening it blocks pauseUI from pausing, and
 * closing it restores the Start time scale and lets pauseUI pause again.
 */
using UnityEngine;

public class quitGame : MonoBehaviour 
{
	public GameObject quitGameUI;
	public pauseUI pauseUIScr;
	
	bool isPaused;
	float normalTime;
	
	public bool canPause;
	
	void Start () 
	{
		normalTime = Time.timeScale;
		
		canPause = true;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && canPause)
		{
			if(!isPaused)
			{
				screenPause(true);
			}
			else
			{
				screenPause(false);
			}
		}
	}
	
	public void screenPause(bool paus)
	{
		if(pauseUIScr!= null)
		{
			
			// Unpausing pauseUI first keeps its screen from staying open under the quit dialog.
			if(Time.timeScale == 0.0f)
			{
				pauseUIScr.screenPause(false);
			}
			pauseUIScr.canPause = !paus;
		}
		
		if(paus)
		{
			Time.timeScale = 0.0f;
		}
		else
		{
			Time.timeScale = normalTime;
		}
		
		quitGameUI.SetActive(paus);
		isPaused = paus;
	}
}
