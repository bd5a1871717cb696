/*
 * Drives the player character each frame from the touch joystick. UpdateSmoothedMovementDirection
 * turns stick input into a camera-relative direction, a speed and a CharacterState. ApplyGravity
 * and ApplyJumping set the vertical speed, and Update combines everything into one
 * CharacterController.Move before picking the animation and facing. Grounded checks read the
 * collision flags of the previous Move. Hitting "phObj" objects knocks them away and scores, while
 * hitting "imoveObj" knocks the cat back and overrides normal movement until impTime passes
 * impDur.
 */
using UnityEngine;
using System.Collections;

public class ThirdPersonController : MonoBehaviour {
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip swimAnimation;
	public AnimationClip jumpPoseAnimation;
	
	public GameObject jumpSound;
	
	
	public GameObject touchJoystick;
	private TouchJoystick joystickScr;
	
	public float walkMaxAnimationSpeed = 0.75f;
	public float trotMaxAnimationSpeed = 1.0f;
	public float runMaxAnimationSpeed = 1.0f;
	public float jumpAnimationSpeed = 1.0f;
	public float landAnimationSpeed = 1.0f;
	
	
	public float walkSpeed = 2.0f;
	public float runSpeed = 6.0f;
	public float inAirControlAcceleration = 3.0f;
	
	public float jumpHeight = 0.5f;
	public float gravity = 20.0f;
	/// <summary>
	/// The fraction per second by which moveSpeed closes on its target; at 60 fps each frame covers
	/// about 2/60 of the remaining gap.
	/// </summary>
	private float speedSmoothing = 2.0f;
	public float rotateSpeed = 500.0f;
	public float trotAfterSeconds = 3.0f;
	
	public bool canJump = true;
	
	/// <summary>
	/// After a jump starts, ApplyJumping ignores requests for this long; a request stays valid for
	/// jumpTimeout.
	/// </summary>
	private float jumpRepeatTime = 0.05f;
	private float jumpTimeout = 0.15f;
	private float groundedTimeout = 0.25f;
	
	
	public Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Other components set this to Time.time to request a jump. DidJump sets it back to -10, so
	/// one request yields one jump.
	/// </summary>
	public float lastJumpButtonTime = -10.0f;
	private float lastJumpTime = -1.0f;
	private Vector3 inAirVelocity = Vector3.zero;
	
	public float multiplier = 0.03f;
	
	private Animation _animation;
	public CharacterState _characterState ;
	
	private float lockCameraTimer = 0.0f;
	private bool isControllable = true;
	private float sensitivityX = 2.3f;
	
	private float verticalSpeed = 0.0f;
	public float moveSpeed = 0.0f;
	private CollisionFlags collisionFlags; 
	
	public bool jumping = false;
	private bool jumpingReachedApex = false;
	
	private bool movingBack = false;
	private bool isMoving = false;
	private float walkTimeStart = 0.0f;
	
	public bool canMeditate = false;
	
	private float lastJumpStartHeight = 0f;	
	private float lastGroundedTime = 0.0f;
	
	public bool hasGravity;
	
	public float propelerSpeed;
	
	public bool isRolling = false;
	
	
	/// <summary>
	/// Knock-back velocity, used instead of normal movement while hasGravity is true; it decays
	/// toward zero every frame.
	/// </summary>
	private Vector3 impact = Vector3.zero;
	public float impDur = 10;
	private float smoothGravity;
	
	//Mobile
	public bool Joypad;
	
	public Vector3 groundedPos;
	
	public bool mobileWalk;
	public float minimumDistanceToMove;
	
	public GameObject slowEffect;
	private float startSpeed;
	public GameObject fastEffect;

	
	CharacterController controller;
	public bool recoverHit;
	
	private AudioSource catFx;
	
	public AudioClip barrelSound;
	public AudioClip tireSound;
	public AudioClip woodSound;
	public AudioClip crushSound;
	public AudioClip vegetetionSound;
	
	public Transform dogPos;
	public AudioClip failureSound;
	public AudioSource MusicObj;
	
	CatScore scoreScr;
	
	/// <summary>
	/// Grows by 0.1 per frame during a knock-back, so with impDur 10 recovery comes after about 100
	/// frames, whatever the frame time.
	/// </summary>
	private float impTime;
	
	public bool isOnGound;
	
	public Vector3 adtForce;
	
	/// <summary>
	/// Caches sibling components and sets Joypad when any joystick name is reported. If any
	/// required clip is missing, _animation becomes null, which turns off the whole animation block
	/// in Update.
	/// </summary>
	void Awake () {
		scoreScr = GetComponent<CatScore>();
		catFx = GetComponent<AudioSource>();
		controller = GetComponent<CharacterController>();

		string[] joypadNames = Input.GetJoystickNames();
		if(joypadNames.Length>0){
			Joypad = true;
		}else{
			Joypad = false;
		}

		joystickScr = touchJoystick.GetComponent<TouchJoystick>();

	
		// Starting with the character's forward gives the first LookRotation in Update a non-zero
		// vector.
		moveDirection = transform.TransformDirection(Vector3.forward);
		
		_animation = GetComponent<Animation>();
		
		startSpeed = runSpeed;
		
		if(!_animation) {
			Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");
		}
		if(!idleAnimation) {
			_animation = null;
			Debug.Log("No idle animation found. Turning off animations.");
		}
		if(!walkAnimation) {
			_animation = null;
			Debug.Log("No walk animation found. Turning off animations.");
		}
		if(!runAnimation) {
			_animation = null;
			Debug.Log("No run animation found. Turning off animations.");
		}
		if(!jumpPoseAnimation && canJump) {
			_animation = null;
			Debug.Log("No jump animation found and the character has canJump enabled. Turning off animations.");
		}
	}
	void UpdateSmoothedMovementDirection (){
		Transform cameraTransform = Camera.main.transform;
		bool grounded = IsGrounded();
		
		// Flattening and renormalising the camera's forward keeps input on the ground plane when
		// the camera pitches down.
		Vector3 forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		
		// Forward rotated 90 degrees about the up axis: a forward of (0,0,1) gives a right of
		// (1,0,0).
		Vector3 right = new Vector3(forward.z, 0, -forward.x);
		
		float v = 0;
		float h = 0;
	
		if(joystickScr.enabled){
			v = joystickScr.position.y;
			h = joystickScr.position.x;
		}else{
			v = 0;
			h = 0;
		}
		
		if(v<-0.2f) {
			movingBack = true;
		} else {
			movingBack = false;
		}
		
		
		
		bool wasMoving = isMoving;
		// Deflection above 0.1 on either axis counts as moving. Comparing with wasMoving restarts
		// the camera lock timer when that changes.
		isMoving = Mathf.Abs (h) > 0.1f || Mathf.Abs (v) > 0.1f;
		
		Vector3 targetDirection = h * right + v * forward;
		
			
			
			if(grounded) {
				lockCameraTimer += Time.deltaTime;
				if(isMoving != wasMoving) lockCameraTimer = 0.0f;
			
				if(targetDirection != Vector3.zero) {
					// Below 90% of walkSpeed (1.8 by default) the heading snaps to the stick. At
					// higher speed it turns at most rotateSpeed degrees per second, so a running
					// cat arcs instead of flipping.
					if(moveSpeed < walkSpeed * 0.9f && grounded) {
						moveDirection = targetDirection.normalized;
					} else {
						moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
						moveDirection = moveDirection.normalized;
					}
				}
				
				float curSmooth = speedSmoothing * Time.deltaTime;
				// Capping the length at 1 keeps a diagonal stick such as (1,1), whose length is
				// 1.41, from exceeding full speed.
				float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
				
				// Pick speed modifier

				
				
				if(!isRolling){
					// While isRolling is set, the state stays as the roll or fall left it.
					_characterState = CharacterState.Idle;
				}
				

				if(mobileWalk){
					targetSpeed *= walkSpeed;
				
					if(!isRolling){
						_characterState = CharacterState.Walking;
					}
				}else{
				
					targetSpeed *= runSpeed;
					
					if(!isRolling){
						
						if(isMoving){
							// Once moving, the state is Walking only until moveSpeed reaches 0.5,
							// and Running after that.
							if(moveSpeed < 0.5){
								_characterState = CharacterState.Walking;
							}else{
								_characterState = CharacterState.Running;
							}
						}else{
							_characterState = CharacterState.Idle;
						}
					}
					
				}
				
				
				// Idle stops the cat at once. Otherwise moveSpeed eases toward targetSpeed, except
				// during a knock-back, when Update holds it at 0.
				if(_characterState == CharacterState.Idle){
					moveSpeed = 0;
				}else if(!hasGravity){
					moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed, curSmooth);
				}
				
				if(moveSpeed < walkSpeed*0.3f) {
					walkTimeStart = Time.time;
				}
			} else {
				if(jumping)
					lockCameraTimer = 0.0f;
				
				// In the air the stick only adds to inAirVelocity, which Update clears on landing.
				if(isMoving)
					inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
			}
	}
	/// <summary>
	/// Consumes a pending jump request. A grounded, jump-enabled character whose request is younger
	/// than jumpTimeout gets its launch speed, and the optional sound prefab is spawned.
	/// </summary>
	void ApplyJumping (){
		if (lastJumpTime + jumpRepeatTime > Time.time){
			return;
		}
		
		if(IsGrounded() && canJump && (Time.time < lastJumpButtonTime + jumpTimeout)) {
			verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
			
			if(jumpSound!=null) {
				Instantiate(jumpSound,jumpSound.transform.position, transform.rotation);
			}
			
			// SendMessage reaches every component on this GameObject, including this class's own
			// DidJump.
			SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ApplyGravity (){
		if (isControllable)	{
			// The apex is the first frame of a jump in which vertical speed is no longer positive.
			if(jumping && !jumpingReachedApex && verticalSpeed <= 0.0f) {
				jumpingReachedApex = true;
				SendMessage("DidJumpReachApex", SendMessageOptions.DontRequireReceiver);
			}
			
			// While recoverHit is set, touching the ground does not zero the vertical speed.
			if(IsGrounded() && !recoverHit) {
				verticalSpeed = 0.0f;
				smoothGravity = 0.0f;
			} else {
				// Gravity ramps in. Each airborne frame adds 0.01 + 2 × deltaTime to the scale,
				// which is 0.05 per frame at 50 fps, so after ten frames gravity acts at half
				// strength, and the scale keeps growing past 1.
				smoothGravity += 0.01f + (Time.deltaTime * 2);
				verticalSpeed -= gravity * Time.deltaTime * smoothGravity;
			}
		}
	}
	
 	/// <summary>
 	/// From v² = 2gh: a jumpHeight of 0.5 and gravity of 20 give sqrt(20) ≈ 4.47 units per second
 	/// upward.
 	/// </summary>
 	float CalculateJumpVerticalSpeed (float targetJumpHeight) {
		return Mathf.Sqrt(2 * targetJumpHeight * gravity);
	}
	
	void DidJump () {
		jumping = true;
		jumpingReachedApex = false;
		lastJumpTime = Time.time;
		lastJumpStartHeight = transform.position.y;
		lastJumpButtonTime = -10;
		
		if(!isRolling){
			_characterState = CharacterState.Jumping;
		}
	}
	
	/// <summary>
	/// Gravity runs before jumping so that its grounded reset to 0 cannot overwrite a fresh launch
	/// speed in the same frame. Both then feed a single Move.
	/// </summary>
	void Update() {
		if(!isControllable){
			Input.ResetInputAxes();
		}
		
		UpdateSmoothedMovementDirection();
		
		ApplyGravity();
		ApplyJumping();
         
		Vector3 movement;
	
		// During a knock-back, movement comes only from the decaying impact vector; walking,
		// vertical speed and air drift are ignored.
		if(hasGravity){
		 	movement = impact * Time.deltaTime;
			// Each frame impact keeps about 1 - 5 × deltaTime of itself, e.g. 90% at 50 fps.
			impact = Vector3.Lerp(impact, Vector3.zero, 5 * Time.deltaTime);
			impTime += 0.1f;
			moveSpeed = 0;
		}else{
			movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed, 0) + inAirVelocity;
			movement *= Time.deltaTime;
		}			
		// Move the controller
		collisionFlags = controller.Move(movement);
		
		// Skipped while rolling, so a roll, fall or success clip started elsewhere is not
		// replaced.
		if(_animation && !isRolling) {
			if(_characterState == CharacterState.Jumping) {
				if(!jumpingReachedApex) {
					// Rising plays the jump pose forward, and after the apex it plays backward at
					// landAnimationSpeed. ClampForever holds the end frame in both directions.
					_animation[jumpPoseAnimation.name].speed = jumpAnimationSpeed;
					_animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
					_animation.CrossFade(jumpPoseAnimation.name);
				} else {
					_animation[jumpPoseAnimation.name].speed = -landAnimationSpeed;
					_animation[jumpPoseAnimation.name].wrapMode = WrapMode.ClampForever;
					_animation.CrossFade(jumpPoseAnimation.name);		
				}
			} else {
				// Idle is chosen by the controller's actual velocity, so a Running cat pressed
				// against a wall still shows idle.
				if(controller.velocity.sqrMagnitude < 0.01f) {
					_animation.CrossFade(idleAnimation.name);
				} else {
					if(_characterState == CharacterState.Running) {
						_animation[runAnimation.name].speed = Mathf.Clamp(controller.velocity.magnitude, 0.0f, runMaxAnimationSpeed);
						_animation.CrossFade(runAnimation.name);	
					} else if(_characterState == CharacterState.Walking) {
						_animation.CrossFade(runAnimation.name);
					
						_animation.CrossFade(walkAnimation.name);
					}
				}
			}
		}
		

		// Set rotation to the move direction
		if (IsGrounded() && !hasGravity){
			// On the ground the cat faces moveDirection. In the air it faces its horizontal
			// movement, but only when that exceeds about 0.03 units this frame. During a
			// knock-back the rotation is not changed.
			transform.rotation = Quaternion.LookRotation(moveDirection);
		}else if(!hasGravity){
			Vector3 xzMove = movement;
			xzMove.y = 0;
			if (xzMove.sqrMagnitude > 0.001f){
				transform.rotation = Quaternion.LookRotation(xzMove);
			}
		}
		
		if(IsGrounded()) {
			// Landing clears air drift, ends the jump with DidLand, and records groundedPos, the
			// height that reset falls back to.
			lastGroundedTime = Time.time;
			inAirVelocity = Vector3.zero;
			if(jumping) {
				jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
			}
			
			groundedPos =transform.position;
		}
		
		// Clearing these flags ends the knock-back and returns the cat to the normal movement
		// path.
		if(recoverHit && impTime > impDur){
			impTime = 0;
			recoverHit = false;
			hasGravity = false;
			isRolling = false;
		}
		
		isOnGound = IsGrounded();

		
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if(hit.collider.gameObject.tag == "phObj"){
			
			HasEffect efTest = hit.collider.gameObject.GetComponent<HasEffect>();
			
			if(efTest!=null){
				if(efTest.Effect!=null){
					efTest.Effect.SetActive(true);
				}
				if(efTest.reused){
					StartCoroutine(efTest.deAct());
				}
				
			}
			
			// The prop is made non-kinematic with gravity before the push, so it falls once hit.
			Rigidbody body = hit.collider.gameObject.rigidbody;
			
			body.isKinematic = false;
			body.useGravity = true;
			
			// The direction runs from the cat's position plus adtForce to the object. After
			// Normalize the impulse is always 7, whatever the distance.
			Vector3 force = hit.collider.transform.position;
			force -= this.transform.position + adtForce;
			
			force.Normalize();
			
			body.AddForce(force*7, ForceMode.Impulse);
			
			if(hit.collider.gameObject.name=="Barrel1" ||
			 hit.collider.gameObject.name=="Barrel2" ||
			 hit.collider.gameObject.name=="Barrel3" ||
			 hit.collider.gameObject.name=="Barrel4" ||
			 hit.collider.gameObject.name=="Gas_bottle"){
				 catFx.PlayOneShot(barrelSound);
			}else if(hit.collider.gameObject.name.Contains("base") ||
			 hit.collider.gameObject.name.Contains("Base") ||
			 hit.collider.gameObject.name.Contains("Straw")){
				catFx.PlayOneShot(vegetetionSound);
			}else if(hit.collider.gameObject.name=="Tire"){
				catFx.PlayOneShot(tireSound);
			}else{
				catFx.PlayOneShot(woodSound);
			}
			
			// Through CatScore this adds 5 times the difficulty multiplier.
			scoreScr.addScore(5);
		}
	
		if(hit.collider.gameObject.tag == "imoveObj"){
			HasEffect efTest = hit.collider.gameObject.GetComponent<HasEffect>();
			
			if(efTest!=null){
				if(efTest.Effect!=null){
					efTest.Effect.SetActive(true);
				}
				if(efTest.reused){
					StartCoroutine(efTest.deAct());
				}
				
			}
			// A second hit while already knocked back only triggers the effect.
			if(hasGravity == false){
				isRolling = true;
				hasGravity = true;
				
				_animation.CrossFade("Fall Cat");
				
				// The push points from the obstacle to the cat with a fixed strength of 20.
				// recoverHit keeps it in force until impTime exceeds impDur.
				Vector3 forceDir = this.transform.position;
				forceDir-=hit.collider.transform.position;
				
				forceDir.Normalize();
				forceDir*= 20;
				
				impact = forceDir;
				recoverHit = true;
				catFx.PlayOneShot(crushSound);
			}	
		}
	
	}
	
	public void speedChange(bool slowed){
	
		if(slowed){
		 	StartCoroutine(gotSlowed());
		 }else{
		 	StartCoroutine(speedBoost());
		 }
	
	}
	
	/// <summary>
	/// Both this and speedBoost end by restoring the runSpeed captured in Awake, not the speed
	/// before they began.
	/// </summary>
	IEnumerator gotSlowed(){
		runSpeed = 1;
		slowEffect.SetActive(true);
		
		yield return new WaitForSeconds(3);
				
		runSpeed = startSpeed;
		slowEffect.SetActive(false);
	}
	
	IEnumerator speedBoost(){
		
		runSpeed = startSpeed*2;
		fastEffect.SetActive(true);
		
		yield return new WaitForSeconds(3);
				
		runSpeed = startSpeed;
		fastEffect.SetActive(false);
	}
	
	float GetSpeed () {
		return moveSpeed;
	}
	
	bool IsJumping () {
		return jumping;
	}
	
	/// <summary>
	/// Reads the flags from the last Move call.
	/// </summary>
	bool IsGrounded () {
		return (collisionFlags & CollisionFlags.CollidedBelow) != 0;
	}
	
	Vector3 GetDirection () {
		return moveDirection;
	}
	
	bool IsMovingBackwards () {
		return movingBack;
	}
	
	float GetLockCameraTimer () {
		return lockCameraTimer;
	}
	
	bool IsMoving ()  {
		// Sums the axis magnitudes: (0.3, 0.3) gives 0.6 and counts as moving, while (0.2, 0.2)
		// does not.
		return Mathf.Abs(joystickScr.position.y) + Mathf.Abs(joystickScr.position.x) > 0.5f;
	}
	
	bool HasJumpReachedApex () {
		return jumpingReachedApex;
	}
	
	bool IsGroundedWithTimeout () {
		// Stays true for groundedTimeout (0.25 s) after the last grounded frame.
		return lastGroundedTime + groundedTimeout > Time.time;
	}
	
	/// <summary>
	/// Ends the run. A knocked-back cat is dropped to its last grounded height, and dialogueMove is
	/// enabled with a target at the dog's x and z on that height. The music stops, and this
	/// controller disables itself so its Update no longer runs.
	/// </summary>
	public void reset(){
		if(recoverHit){
			recoverHit = false;
			transform.position = new Vector3(transform.position.x,groundedPos.y,transform.position.z);
		}
		
		dialogueMove dmScr = gameObject.GetComponent<dialogueMove>();
		
		dmScr.pPos = new Vector3(dogPos.position.x,groundedPos.y,dogPos.position.z);
		dmScr.enabled = true;
		
		
		
		MusicObj.Stop();
		
		// PlayOneShot does not change clip, so this compares against the AudioSource's assigned
		// clip.
		if(catFx.clip != failureSound){
			catFx.PlayOneShot(failureSound);
		}
		
		this.enabled = false;
	}
}
