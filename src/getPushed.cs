/*
 * pushIt plays the controller's airkick and, 0.3 s later, disables inCol, turns this object into a
 * gravity-driven body, pushes it with pushForce and spawns kickSound. The controller's hasGravity
 * is true for 0.8 s, and the object is destroyed 5.8 s after the call.
 */
using UnityEngine;
using System.Collections;

public class getPushed : MonoBehaviour {

	public Vector3 pushForce;
	
	public ThirdPersonController tps;
	
	public Collider inCol;
	
	public GameObject kickSound;
	
	public void pushIt () {
		StartCoroutine(doAirkick());
	}
	
	IEnumerator doAirkick () {
		tps.gameObject.animation.Play("airkick");
		tps.hasGravity = true;
		
		yield return new WaitForSeconds(0.3f);
		inCol.enabled = false;
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.useGravity = true;
				
	    gameObject.rigidbody.AddForce(pushForce);
		Instantiate(kickSound, kickSound.transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		tps.hasGravity = false;
		
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}
}
