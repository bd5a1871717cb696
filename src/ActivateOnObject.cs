/*
 * When the player enters this trigger and parentObj exists and is active, objectToEn is switched
 * on.
 */
using UnityEngine;

public class ActivateOnObject : MonoBehaviour {

	public GameObject parentObj;
	public GameObject objectToEn;
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" && parentObj!=null){
			if(parentObj.activeSelf){
				objectToEn.SetActive(true);
			}
		}
		
	}
	
}
