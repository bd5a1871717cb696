/*
 * Wanders a rabbit on random headings. It picks a new heading when a random timer runs out and
 * turns roughly around when a short forward raycast meets the BlockEnemyMove layer. A moving
 * physics prop, the player or an enemy knocks it away as a physics body. Player or enemy contact
 * also triggers that character's speedChange(false) and adds 100 points to any CatScore. Reset
 * restores the start pose and kinematic trigger state, then deactivates the object.
 */
using UnityEngine;

public class RabbitMove : MonoBehaviour {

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
    public float jumpAnimationSpeed;
	
	private Vector3 startPos;
	private Quaternion startRot;
	
	void Awake () {
		startPos = transform.position;
		startRot = transform.rotation;
	}

    // Use this for initialization
    void Start() {
        sfxSrc = GetComponent<AudioSource>();
        _animation = GetComponent<Animation>();
        // The first heading lasts between 1 and maxMoveTime seconds.
        moveTime = Random.Range(1f, maxMoveTime);
        LayerObstacle = LayerMask.NameToLayer("BlockEnemyMove");
    }

    // Update is called once per frame
    void Update() {

        // Once hit, timer, steering, movement and animation all stop until Reset clears isHit.
        if(!isHit) {
                moveTime -= Time.deltaTime;
                if (moveTime <= 0) {

                    //lets get new move
                    getNewMove();


                    changedir = 0;

                }

                RaycastHit hit;

                bool hitOtherG = Physics.Raycast(transform.position, transform.forward, out hit, raycastDistance);
                // Only hits on the BlockEnemyMove layer cause a turn; the ray reaches 2 units
                // ahead.
                if (hitOtherG && hit.collider.gameObject.layer == LayerObstacle) {
                    // The turn adds 140 to 200 degrees, so a rabbit facing 30 degrees turns to a
                    // heading between 170 and 230.
                    currentRotation = transform.eulerAngles.y + Random.Range(140f, 200f);
                    transform.rotation = Quaternion.Euler(new Vector3(0, currentRotation, 0));
                    moveTime = Random.Range(2f, maxMoveTime);
                    changedir++;
                }


        // Translate uses local space, so the rabbit always hops along its current facing at
        // walkSpeed units per second.
        gameObject.transform.Translate(new Vector3(0, 0, Time.deltaTime * walkSpeed));
        _animation["Jump"].speed = jumpAnimationSpeed;
        _animation.Play("Jump");


        }
    }

    public void getNewMove() {

        currentRotation = Random.Range(0f, 360f);
        transform.rotation = Quaternion.Euler(new Vector3(0, currentRotation, 0));
        moveTime = Random.Range(1f, maxMoveTime);

    }

    void OnTriggerEnter(Collider other) {
        // Only props whose rigidbody is no longer kinematic, meaning already knocked loose, topple
        // the rabbit.
        if (other.gameObject.tag == "phObj" && !other.gameObject.GetComponent<Rigidbody>().isKinematic) {
            gotHit(other.transform.position);
        }
		
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy") {
			ThirdPersonController tps = other.gameObject.GetComponent<ThirdPersonController>();	
			if(tps != null) {
				tps.speedChange(false);
			}
			
			DogHunt dogHunt = other.gameObject.GetComponent<DogHunt>();
			if(dogHunt != null) {
				// For a DogHunt, false picks the three-second speed boost.
				dogHunt.speedChange(false);
			}
			
			gotHit(other.transform.position);
			CatScore CS = other.gameObject.GetComponent<CatScore>();
			if(CS!=null) {
				CS.addScore(100);
			}
		}
    }

    void gotHit(Vector3 pos) {
        isHit = true;
        
        // The force points away from the hitter: a hitter at (0,0,0) and a rabbit at (0,0,2) give
        // (0,0,1) times forceMult.
        Vector3 forceDir = transform.position;
		forceDir -= pos;
		forceDir.Normalize();

        collider.isTrigger = false;
        rigidbody.isKinematic = false;
        rigidbody.useGravity = true;


        rigidbody.AddForce(forceDir * forceMult, ForceMode.Impulse);
        rigidbody.AddTorque(Vector3.left * forceMult, ForceMode.Impulse);

        _animation.Play("Punch");
        sfxSrc.Play();

    }

    public void Reset() {
        transform.position = startPos;
		transform.rotation = startRot;
		collider.isTrigger = true;
        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
        moveTime = Random.Range(1f, maxMoveTime);
        isHit = false;
        // The rabbit stays hidden after the reset until TurtleEnable activates it again.
        gameObject.SetActive(false);

    }
}
