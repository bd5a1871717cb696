/*
 * On click, toggles pauseUI's pause state, but only when that script allows pausing.
 */
using UnityEngine;

public class mobilePause : MonoBehaviour 
{
	public pauseUI pauseScr;
	
	void OnClick()
	{
		if(pauseScr.canPause)
			pauseScr.screenPause(!pauseScr.isPaused);
	}
}
