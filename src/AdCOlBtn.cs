/*
 * Click shows the loading label, passes the scene to AdColMain and requests a video ad.
 */
using UnityEngine;

public class AdCOlBtn : MonoBehaviour 
{

	public string sceneToGo;

	public GameObject loadingLabel;
	public GameObject adObj;

	AdColMain mainScr;

	void Awake()
	{
		mainScr = adObj.GetComponent<AdColMain>();

		if(!mainScr.hasInit)
			mainScr.Initialize();
		
		if(loadingLabel.activeSelf)
			loadingLabel.SetActive(false);
	}

	void OnClick()
	{
		loadingLabel.SetActive(true);

		// Set first: PlayAVideo loads this scene in either branch.
		mainScr.tarScene = sceneToGo;

		mainScr.PlayAVideo(mainScr.zoneID1);
	}
}
