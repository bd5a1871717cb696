/*
 * Handles the cat's trigger contacts. A physics group is knocked over with a sound, a short roll
 * and 50 points. A fence passed at a speed above 1 requests a jump from ThirdPersonController. A
 * fish bone is hidden, celebrated and worth 1000 points. The coroutines set the controller's
 * isRolling flag so the controller does not replace their animations.
 */
using UnityEngine;
using System.Collections;

public class DemolishTown : MonoBehaviour {

	ThirdPersonController tpsScr;
	Animation _animation;
	
	public GameObject Dog;
	
	public GameObject fishboneUI;
	
	
	public GameObject joysticks;
	
	private AudioSource catFx;
	
	public AudioClip barrelSound;
	public AudioClip tireSound;
	public AudioClip vegetetionSound;
	public AudioClip jumpSound;
	public AudioClip fishboneSound;
	
	public AudioSource MousicObj;
	
	
	public FishSpawn fishScr;

	CatScore scoreScr;
	void Awake(){
		scoreScr = GetComponent<CatScore>();
		catFx = GetComponent<AudioSource>();
		tpsScr = GetComponent<ThirdPersonController>();
		_animation = GetComponent<Animation>();
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "phGroup"){
		
			other.gameObject.GetComponent<PhysicsGroup>().wasHit(transform.position);
			
			// The sound is picked by object name, and any name other than these two gets the
			// barrel sound.
			if(other.gameObject.name=="Tires10"){
				catFx.PlayOneShot(tireSound);
			}else if(other.gameObject.name=="Straw"){
				catFx.PlayOneShot(vegetetionSound);
			}else{
				catFx.PlayOneShot(barrelSound);
			}
			
			StartCoroutine(playRoll());
			
			scoreScr.addScore(50);
		}
	
		if(other.gameObject.tag == "Fence" && tpsScr.moveSpeed > 1){
			catFx.PlayOneShot(jumpSound);
			// ThirdPersonController.ApplyJumping reads this as a jump request and jumps if the cat
			// is grounded within its jump timeout.
			tpsScr.lastJumpButtonTime = Time.time;
		}
		
		if(other.gameObject.tag=="fishbone"){
			other.gameObject.SetActive(false);
			StartCoroutine(foundFishbone());
		
			scoreScr.addScore(1000);			
		}
		
	}

	/// <summary>
	/// For 0.5 seconds isRolling keeps ThirdPersonController from changing state or animation, so
	/// the rolling clip plays through.
	/// </summary>
	IEnumerator playRoll(){
		tpsScr.isRolling = true;
		
		_animation.CrossFade("Rolling Cat");
		
		yield return new WaitForSeconds(0.5f);
		
		tpsScr.isRolling = false;
	}

	/// <summary>
	/// Music pauses and the success clip plays. After 0.5 seconds the controller gets its animation
	/// back and the music resumes. The fish-bone UI hides 5 seconds after that.
	/// </summary>
	IEnumerator foundFishbone(){

		MousicObj.Pause();
		
		catFx.PlayOneShot(fishboneSound);
		
		scoreScr.addFish();
		_animation.CrossFade("Success Cat");
		
		tpsScr.isRolling = true;
		
		fishboneUI.SetActive(true);
		
		fishScr.giveNew();
		
		yield return new WaitForSeconds(0.5f);
				
		tpsScr.isRolling = false;
		
		MousicObj.Play();
		
		yield return new WaitForSeconds(5);
		
		fishboneUI.SetActive(false);
	}
}
