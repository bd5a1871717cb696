using UnityEngine;

public class AdCount : MonoBehaviour 
{
	public GameObject normalUI;

	public GameObject adUI;

	public int noAddTimes = 3;

	void Start()
	{
		int curAdLoadTimes = 0;

		if(PlayerPrefs.HasKey("adt"))
			curAdLoadTimes = PlayerPrefs.GetInt("adt");

		// With noAddTimes 3, three loads show normalUI, then the fourth shows adUI and resets to
		// 0.
		if(curAdLoadTimes < noAddTimes)
		{
			//Add 1
			curAdLoadTimes += 1;

			//Enable UI with not ads
			normalUI.SetActive(true);
		}
		else
		{
			//Reset Count
			curAdLoadTimes = 0;

			//Enable ad_ui
			adUI.SetActive(true);
		}

		//Save Int
		PlayerPrefs.SetInt("adt",curAdLoadTimes);
	}
}
