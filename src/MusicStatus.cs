using UnityEngine;

public class MusicStatus : MonoBehaviour 
{
	public bool AsIsEnabled;

	// Use this for initialization
	void Awake () 
	{
		if(PlayerPrefs.HasKey("Music"))
		{
			int isOn = PlayerPrefs.GetInt("Music");

			// Stored values other than 0 or 1 keep the inspector value.
			if(isOn == 0)
				AsIsEnabled = false;
			else if(isOn == 1)
				AsIsEnabled = true;

		}
		else
		{
			//The music was never played before...
			AsIsEnabled = true;
		}

		//Enable the audio source music script
		GetComponent<AudioSource>().enabled = AsIsEnabled;
	}
}
