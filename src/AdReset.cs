/*
 * Deletes the stored ad count, which AdCount then reads as zero.
 */
using UnityEngine;

public class AdReset : MonoBehaviour 
{
	void Start () 
	{
		PlayerPrefs.DeleteKey("adt");
	}
}
