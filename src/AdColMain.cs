/*
 * Plays an AdColony video ad before loading tarScene. It pauses the music object's AudioSource
 * during the ad and resumes it when the ad finishes. Without an available video, it loads the
 * scene at once.
 */
using UnityEngine;

public class AdColMain : MonoBehaviour 
{
	public string zoneID1 = "YOUR_ZONE_ID";
	public string tarScene;
	public bool hasInit = false;

	GameObject musObj;

	AudioSource mAud;

	void Awake()
	{
		musObj = GameObject.Find("MusicObject");
		mAud = musObj.GetComponent<AudioSource>();

		//So that the removeAds key is always removed when coming to a new menu session
		PlayerPrefs.DeleteKey("noAddsT");
	}

	public void Initialize()
	{
		AdColony.OnVideoFinished = OnVideoFinished;  
		AdColony.Configure("version:1.0,store:google", "YOUR_APP_ID", new string[] { "YOUR_ZONE_ID" });
		hasInit = true;
	}

	public void PlayAVideo(string zoneID)
	{
		if(AdColony.IsVideoAvailable(zoneID))
		{
			mAud.Pause();

			AdColony.ShowVideoAd(zoneID);
		}
		else
			Application.LoadLevel(tarScene);

	}

	void OnVideoFinished(bool adShown)
	{
		mAud.Play();

		// Loads tarScene whether or not the ad was shown.
		Application.LoadLevel(tarScene);
	}
}
