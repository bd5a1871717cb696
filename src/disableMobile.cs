/*
 * Has an empty Awake, so attaching it does nothing at runtime.
 */
using UnityEngine;

public class disableMobile : MonoBehaviour {
	
	void Awake()
	{
	}	
}
