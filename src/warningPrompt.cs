/*
 * On click when unlocked, shows the warning UI and arms the linked gotoScene with this scene name,
 * so its own click loads that scene.
 */
using UnityEngine;

public class warningPrompt : MonoBehaviour 
{
	public GameObject warningUI;
	public gotoScene gotoSceneScr;
	public string sceneToLoad;
	public bool unlocked;
	
	void OnClick()
	{
		if(unlocked)
		{
			warningUI.SetActive(true);
			
			gotoSceneScr.unlocked = true; 
			gotoSceneScr.sceneToLoad = sceneToLoad;
		}
	}
}
