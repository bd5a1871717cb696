using UnityEngine;

/// <summary>
/// Counts candies reported through checkToUnlockSecret; on reaching totalCandies it opens the
/// button sprite, shows the level label and unlocks any gotoScene or warningPrompt here.
/// </summary>
public class secretLevelUnlock : MonoBehaviour 
{
	public int totalCandies = 32;
	public int numOfCandies;
	
	public string openSpriteName;
	public UISprite sprite;
	
	public GameObject lvlLab;
	
	gotoScene nextStageScr;
	warningPrompt nextStagePr;
	
	public void checkToUnlockSecret()
	{
		numOfCandies++;
		
		// The equality test means only the call that hits the total exactly triggers the unlock.
		if(numOfCandies == totalCandies)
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
