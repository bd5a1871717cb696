/*
 * Moves the camera toward either a dialogue pose or its initial pose, as chosen by activateDlgCam,
 * with separate approach speeds for each direction. Update closes a share of the remaining gap
 * every frame.
 */
using UnityEngine;

public class DialogueCamera : MonoBehaviour {

	public float moveSpeed = 2;
	public float rotSpeed = 2;
	public float returnMoveSpeed = 6;
	public float returnRotSpeed = 6;
	
	public Vector3 camPos;
	public Quaternion camRot;
	
	public Vector3 initPos;
	public Quaternion initRot;
	
	private float actMoveSpeed;
	private float actRotSpeed;
	
	private Vector3 actPos;
	private Quaternion actRot;
	
	public void activateDlgCam(bool act){
	
		if(act){
			actPos = camPos;
			actRot = camRot;
			
			actMoveSpeed = moveSpeed;
			actRotSpeed = rotSpeed;
		}else{
			actPos = initPos;
			actRot = initRot;
			
			actMoveSpeed = returnMoveSpeed;
			actRotSpeed = returnRotSpeed;
		}
	}
	
	void Update(){
		// The factor is deltaTime times speed, e.g. 0.02 × 2 = 4% of the gap per frame. Before any
		// activateDlgCam call the speeds are 0, so the camera stays put.
		transform.position = Vector3.Lerp(transform.position, actPos, Time.deltaTime * actMoveSpeed);
		transform.rotation = Quaternion.Lerp(transform.rotation, actRot, Time.deltaTime * actRotSpeed);	
	}
}
