/*
 * Makes an owl react when the player, an enemy or a physics prop enters its trigger. It slows any
 * controller or dog it finds and is knocked away as a physics body. It plays its sound and fall
 * animation and gives 60 points to any CatScore. After respawnTime seconds it returns to its
 * recorded pose as a kinematic trigger.
 */
using UnityEngine;
using System.Collections;

public class OwlScr : MonoBehaviour {

	Animation _animation;
	AudioSource sfxSrc;
	public float forceMult = 20f;
	public float respawnTime = 20f;
	
	private Vector3 startPos;
	private Quaternion startRot;
	

	/// <summary>
	/// The pose is captured in Awake so that Reset can put the owl back where the scene placed it.
	/// </summary>
	void Awake () {
		startPos = transform.position;
		startRot = transform.rotation;
	}
	// Use this for initialization
	void Start () {
		sfxSrc = GetComponent<AudioSource>();
		_animation = GetComponent<Animation>();
		 
	}
	
	
    void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "phObj") {
			ThirdPersonController tps = other.gameObject.GetComponent<ThirdPersonController>();
			if(tps != null) {
				tps.speedChange(true);
			}
			
			DogHunt dogHunt = other.gameObject.GetComponent<DogHunt>();
			if(dogHunt != null) {
				dogHunt.speedChange(true);
			}
			
			// The force points from the intruder toward the owl, pushing the owl away from it.
			Vector3 forceDir = transform.position;
			forceDir -= other.transform.position;
			forceDir.Normalize();
			
			
			 
			collider.isTrigger = false;
	        rigidbody.isKinematic = false;
            rigidbody.useGravity = true;
			
			
			rigidbody.AddForce(forceDir*forceMult, ForceMode.Impulse);
			rigidbody.AddTorque(Vector3.left*forceMult, ForceMode.Impulse);
			
			
			sfxSrc.Play();
			_animation.Play("Fall Owl");
			StartCoroutine(Reset());
			
			CatScore CS = other.gameObject.GetComponent<CatScore>();
			if(CS!=null) {
				CS.addScore(60);
			}
		}
	}
	IEnumerator Reset () {
		yield return new WaitForSeconds(respawnTime);
		transform.position = startPos;
		transform.rotation = startRot;
		collider.isTrigger = true;
        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
		_animation.Play("Idle Owl");
	}
}
