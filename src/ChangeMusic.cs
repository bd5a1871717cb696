/*
 * When the Player enters the trigger, fades the background music down by a fixed step each frame.
 * It then swaps in musicToPlay, restores the start volume and, if autodestruct is set, destroys
 * itself.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour 
{
	public AudioSource BGMusicAud;
	public AudioClip musicToPlay;

	public bool autodestruct;
	
	bool fadeOut;
	float startVolume;
	float curVolume;

	/// <summary>
	/// Per-frame step: from volume 1 the fade takes 1000 frames.
	/// </summary>
	float volumeChange = 0.001f;

	void Start () 
	{
		startVolume = BGMusicAud.audio.volume;

		ResetFade();
	}

	void ResetFade()
	{
		fadeOut = false;

		curVolume = startVolume;
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			fadeOut = true;

			if(autodestruct)
				collider.enabled = false;
		}
	}

	public void changeBgMusic(AudioClip trackTp)
	{
		BGMusicAud.audio.clip = trackTp;
		BGMusicAud.audio.Play();

		if(autodestruct)
			Destroy(this.gameObject);
	}

	void Update()
	{
		if(fadeOut)
		{
			if(curVolume > 0)
			{
				curVolume -= volumeChange;

				BGMusicAud.audio.volume = curVolume;
			}
			else
			{
				changeBgMusic(musicToPlay);

				BGMusicAud.audio.volume = startVolume;

				ResetFade();
			}
		}
	}
}
