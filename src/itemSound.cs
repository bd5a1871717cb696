/*
 * Holds a list of audio clips set in the inspector, with two empty slots by default.
 */
using UnityEngine;

public class itemSound : MonoBehaviour {

	public AudioClip[] ObjectSound = new AudioClip[2];
}
