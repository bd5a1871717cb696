/*
 * Holds a group id and an ordered list of audio clips.
 */
using UnityEngine;

public class InOrderSounds : MonoBehaviour {
	
	public int groupId;
	public AudioClip[] OrderedSounds;
	
}
