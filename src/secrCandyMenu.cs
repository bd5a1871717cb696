/*
 * At start, tints this object white if its saved candy value is 1. Any saved entry, whatever its
 * value, counts toward the secret unlock.
 */
using UnityEngine;

public class secrCandyMenu : MonoBehaviour 
{
	public string SecCandyId;
	public secretLevelUnlock secUnlockScr;
	
	void Start () 
	{
		if(PlayerPrefs.HasKey(SecCandyId))
		{
			int disp = PlayerPrefs.GetInt(SecCandyId);
			if(disp == 1)
			{
				TweenColor.Begin(gameObject,0.1f, Color.white);
			}
			
		secUnlockScr.checkToUnlockSecret();
		}
	}
}
