/*
 * Walks a turtle on random headings. It renews the heading when a random timer runs out and turns
 * 140 to 200 degrees when a 2-unit forward raycast meets the BlockEnemyMove layer. A moving
 * physics prop, the player or an enemy knocks it over as a physics body. Player or enemy contact
 * adds 70 points to any CatScore, with no speed change. Reset restores its start pose and trigger
 * state and deactivates it.
 */
using UnityEngine;

public class TurtleMove : MonoBehaviour {

	public float maxMoveTime;
	public float walkSpeed;
	float moveTime;
	float raycastDistance = 2f;
 	int LayerObstacle;
	int changedir;
	float currentRotation;
	Animation _animation;
	public bool isHit;
	AudioSource sfxSrc;
	public float forceMult = 20f;
	
	
	
	private Vector3 startPos;
	private Quaternion startRot;
	
	/// <summary>
	/// The start pose is taken in Awake, before any movement, and Reset returns to it.
	/// </summary>
	void Awake () {
		startPos = transform.position;
		startRot = transform.rotation;
	}
	// Use this for initialization
	void Start () {
		sfxSrc = GetComponent<AudioSource>();
		_animation = GetComponent<Animation>();
		moveTime  = Random.Range(1f, maxMoveTime);
		LayerObstacle = LayerMask.NameToLayer("BlockEnemyMove");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isHit) {
			moveTime -= Time.deltaTime;
		    // getNewMove replaces both heading and timer, overriding any recent obstacle turn.
		    if(moveTime <= 0) {
			     
			    //lets get new move
			    getNewMove();
			
			         
			    changedir = 0;
			
		    }
			
			RaycastHit hit;
			
			bool hitOtherG = Physics.Raycast(transform.position, transform.forward, out hit, raycastDistance);
			if(hitOtherG && hit.collider.gameObject.layer == LayerObstacle) {
				currentRotation = transform.eulerAngles.y + Random.Range(140f, 200f);  
                transform.rotation = Quaternion.Euler(new Vector3(0, currentRotation, 0));
				// After an obstacle turn, the new heading is held for at least 2 seconds, against
				// 1 after a random pick.
				moveTime  = Random.Range(2f, maxMoveTime);
				changedir++;
			}
			
			
		    
			gameObject.transform.Translate(new Vector3(0, 0, Time.deltaTime * walkSpeed));
			_animation.Play("Walk Turtle");
		
			
		}
		
		
	}
	
	public void getNewMove() {
		  
		currentRotation = Random.Range(0f, 360f);	
		transform.rotation = Quaternion.Euler(new Vector3(0, currentRotation, 0));
		moveTime  = Random.Range(1f, maxMoveTime);
		
	}
	
    void OnTriggerEnter ( Collider other )
	{
		// Kinematic props are ignored, so only props already knocked loose topple the turtle.
		if(other.gameObject.tag == "phObj" && !other.gameObject.GetComponent<Rigidbody>().isKinematic )
		{
		   gotHit(other.transform.position);
		}
		
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy") {
			gotHit(other.transform.position);
			CatScore CS = other.gameObject.GetComponent<CatScore>();
			if(CS!=null) {
				CS.addScore(70);
			}
		}
	}
	
	void gotHit(Vector3 pos) {
		isHit = true;
		
		// The impulse pushes straight away from pos: a hitter at (1,0,0) and a turtle at (0,0,0)
		// give (-1,0,0) times forceMult.
		Vector3 forceDir = transform.position;
		forceDir -= pos;
		forceDir.Normalize();
		
		// With the trigger off, the turtle collides as a solid body while it tumbles.
		collider.isTrigger = false;
        rigidbody.isKinematic = false;
        rigidbody.useGravity = true;
		
		
		rigidbody.AddForce(forceDir*forceMult, ForceMode.Impulse);
		rigidbody.AddTorque(Vector3.left*forceMult, ForceMode.Impulse);
		
		_animation.Play("Fall Turtle");
		sfxSrc.Play();
		
	}
	
	public void Reset() {
		transform.position = startPos;
		transform.rotation = startRot;
		collider.isTrigger = true;
		rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
		moveTime  = Random.Range(1f, maxMoveTime);
		isHit = false;
		gameObject.SetActive(false);
		
		
	}
}
