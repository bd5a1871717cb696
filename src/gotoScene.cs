/*
 * On click, loads the named scene only when unlocked. It first unpauses through pauseUI if time is
 * stopped, then shows the loading label.
 */
using UnityEngine;

public class gotoScene : MonoBehaviour
{	
	public GameObject loadingLabel;
	public string sceneToLoad;
	public pauseUI pauseScr;
	public bool unlocked = false;
	
    void Start()
    {
        // Hidden at start so it appears only once a load begins.
        if(loadingLabel != null)
		{
			loadingLabel.SetActive(false);
		}
    }
		
	void OnClick()
    {
		if(unlocked)
		{
			if(Time.timeScale == 0)
				{
					if(pauseScr != null)
					{
						pauseScr.screenPause(false);
					}
				}
			
			if(loadingLabel != null)
			{
				loadingLabel.SetActive(true);
			}
			Application.LoadLevel(sceneToLoad);
		}
    }
}
