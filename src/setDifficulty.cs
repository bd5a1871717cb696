/*
 * On click while time runs, saves diffId as diffLevel, opens the level UI and hides the parent
 * panel.
 */
using UnityEngine;

public class setDifficulty : MonoBehaviour 
{
	public UILabel targLab;
	public int diffId;
	
	public GameObject LevelUI;
	
	void OnClick()
    {	
		if(Time.timeScale != 0)
		{
			PlayerPrefs.SetInt("diffLevel",diffId);
			LevelUI.SetActive(true);
			transform.parent.gameObject.SetActive(false);
		}
	}
}
