/*
 * Moves a character to pPos for a scripted scene using the ThirdPersonController's animations.
 * While above the target it only descends, showing the jump pose; otherwise it runs straight
 * there. On arrival it eases toward pRot and plays the failure animation once.
 */
using UnityEngine;

public class dialogueMove : MonoBehaviour {

	public Vector3 pPos;
	public Quaternion pRot;
	private bool isRunning;
	
	 
	private ThirdPersonController tpsScr;
	
	void Awake () {
		tpsScr = transform.GetComponent<ThirdPersonController>();
	}
	
	void Update () {
		
		float dist = Vector3.Distance(pPos, transform.position);
		// Any nonzero distance counts as not arrived; MoveTowards lands exactly on the target once
		// it is within one step.
		if(dist > 0){
			
			float yDiff = transform.position.y - pPos.y;
			if(yDiff > 0) {
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, pPos.y, transform.position.z), Time.deltaTime * 1.5f);
				animation.CrossFade(tpsScr.jumpPoseAnimation.name);
			}
			else {
				transform.position = Vector3.MoveTowards(transform.position, pPos, Time.deltaTime * 2f);
				animation.CrossFade(tpsScr.runAnimation.name);
			}
			
			lookAtTargetRotation();
			
			if(!isRunning) {
				
				isRunning = true;
			}
			
		}
		else {
			transform.rotation = Quaternion.Lerp(transform.rotation, pRot, Time.deltaTime * 3f);
			if(isRunning) {
				animation.CrossFade("Failure Cat");
				isRunning = false;
			}
			
		}
		
		
			
	}
	
	void lookAtTargetRotation () {
		Vector3 look = new Vector3(pPos.x, 0, pPos.z);
		Vector3 targetPos = new Vector3(transform.position.x, 0, transform.position.z);
		// Rotation is skipped when the character is directly above or below pPos, since the
		// flattened direction would be zero.
		if (look-targetPos != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation (look-targetPos, transform.up);
		}
	}

}
