/*
 * Copies initPos's position and rotation onto this object once, at Start.
 */
using UnityEngine;

public class initCamera : MonoBehaviour {

	public Transform initPos;
	
	void Start(){
		transform.position = initPos.position;
		transform.rotation = initPos.rotation;
	}
}
