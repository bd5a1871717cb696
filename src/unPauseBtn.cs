/*
 * On click, unpauses whichever of pauseUI and quitGame are assigned, closing their screens.
 */
using UnityEngine;

public class unPauseBtn : MonoBehaviour 
{
	public pauseUI pauseScr;
	public quitGame quitScr;
	
	void OnClick()
	{
		
		if(pauseScr != null)
		{
			pauseScr.screenPause(false);
		}
		
		if(quitScr != null)
		{
			quitScr.screenPause(false);
		}
	}
}
