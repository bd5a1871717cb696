/*
 * In Awake, if a preference named buttonLevel exists, shows this level button as open. It also
 * unlocks its gotoScene or warningPrompt, if present.
 */
using UnityEngine;

public class unlockLevel : MonoBehaviour 
{
	public string buttonLevel;
	public string openSpriteName;
	public UISprite sprite;
	
	public GameObject lvlLab;
	gotoScene nextStageScr;
	warningPrompt nextStagePr;

	
	void Awake () 
	{
		// Only the key's presence matters; its stored value is never read.
		if(PlayerPrefs.HasKey(buttonLevel))
		{
			nextStageScr = gameObject.GetComponent<gotoScene>();
			nextStagePr = gameObject.GetComponent<warningPrompt>();
			
			sprite.spriteName = openSpriteName;
			lvlLab.SetActive(true);
			
			if(nextStageScr!= null)
			{
				nextStageScr.unlocked = true;
			}
			
			if(nextStagePr != null)
			{
				nextStagePr.unlocked = true;
			}
		}
		
	}
}
