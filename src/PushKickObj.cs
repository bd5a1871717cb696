/*
 * Calls pushIt on the assigned script when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class PushKickObj : MonoBehaviour 
{
	public getPushed pushScr;
	
	//TriggerEnter
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "Player" && pushScr != null)
		{
			pushScr.pushIt();
		}
	}
}
