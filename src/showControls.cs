/*
 * On click, toggles the controls sprite between active and inactive.
 */
using UnityEngine;

public class showControls : MonoBehaviour 
{
	public GameObject controlsSprite;
	
	void OnClick()
	{
		if(!controlsSprite.activeSelf)
		{
			controlsSprite.SetActive(true);
		}
		else
		{
			controlsSprite.SetActive(false);
		}
	}
}
