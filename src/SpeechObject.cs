/*
 * Swaps the attached AudioSource's clip for the given one and plays it.
 */
using UnityEngine;

public class SpeechObject : MonoBehaviour {

	public void playSoundLine(AudioClip soundToPlay)
	{
		if(!audio.isPlaying){
			audio.Stop();
		}
		
		audio.clip = soundToPlay;
		audio.Play();
	}
}
