/*
 * Steers a dog toward the cat every frame with a NavMeshAgent, using a speed and acceleration
 * picked from the saved difficulty level. Trigger contacts knock loose physics props, notify
 * physics groups and, on touching the player, end the chase: the UI swaps, the cat's controller
 * resets, the score is saved and this component disables itself. speedChange lets other objects
 * slow or boost the dog for three seconds.
 */
using UnityEngine;
using System.Collections;

public class DogHunt : MonoBehaviour
{

    public GameObject Cat;
    float runSpeed;
    float accel;
    Transform tCat;
    Animation _animation;
    NavMeshAgent agent;
    public GameObject caughtUI;
    public GameObject joysticks;
    public GameObject fishUI;
    float startSpeed;

    public GameObject slowEffect;
    public GameObject fastEffect;

    void Awake()
    {
        _animation = GetComponent<Animation>();
        agent = GetComponent<NavMeshAgent>();
        tCat = Cat.transform;
        // Only levels 1 to 4 assign values; any other stored level, including 0 when the key is
        // absent, leaves runSpeed and accel at 0.
        int lvl = PlayerPrefs.GetInt("diffLevel");
			switch(lvl) {
				
				case 1:
			    	 runSpeed = 10;
				     accel = 10;
					break;
				case 2:
			    	 runSpeed = 12f;
				     accel = 13f;
					break;
				case 3:
			    	 runSpeed = 14.5f;
				     accel = 20f;
					break;
				case 4:
			    	 runSpeed = 16f;
				     accel = 24f;
					break;
				
				
			}
        agent.speed = runSpeed;
        // Both timed effects return the agent to this value when they end.
        startSpeed = agent.speed;
        agent.acceleration = accel;
    }

    void Update()
    {
        // The destination is set again every frame so the path keeps following the moving cat.
        agent.SetDestination(tCat.position);
        _animation.Play("Run Dog");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "phObj")
        {
			HasEffect hasEffect =  other.gameObject.GetComponent<HasEffect>();
			if(hasEffect != null) {
				if(hasEffect.Effect != null) {
					hasEffect.Effect.SetActive(true);
				}
				if(hasEffect.reused) {
					StartCoroutine(hasEffect.deAct());
				}
			}
            Rigidbody rbPhObj = other.gameObject.rigidbody;
            rbPhObj.isKinematic = false;
            rbPhObj.useGravity = true;
            // The push runs from dog to prop: a dog at (0,0,0) and a prop at (3,0,4) give
            // (0.6,0,0.8), scaled by 7 as an impulse.
            Vector3 forceMe = other.transform.position;
            forceMe -= transform.position;
            forceMe.Normalize();
            rbPhObj.AddForce(forceMe * 7, ForceMode.Impulse);


        }

        if (other.gameObject.tag == "phGroup" || other.gameObject.tag == "Fence")
        {
            PhysicsGroup physG = other.gameObject.GetComponent<PhysicsGroup>();

            if (physG != null)
            {
                physG.wasHit(transform.position);
            }

        }
        if (other.gameObject.tag == "Player")
        {
			if(fishUI.activeSelf) {
				fishUI.SetActive(false);
			}
			joysticks.SetActive(false);

			
            caughtUI.SetActive(true);
            Cat.GetComponent<ThirdPersonController>().reset();
            agent.enabled = false;
            _animation.CrossFade("Success Dog");

            Cat.GetComponent<CatScore>().saveScore();

            // With the component disabled, Update stops, so the run animation no longer replays
            // over the success animation.
            this.enabled = false;

        }
    }
	
	public void speedChange(bool slowed) {
		if(slowed) {
			StartCoroutine(gotSlowed());
		}
		else {
			StartCoroutine(speedBoost());
		}
	}
	
	IEnumerator gotSlowed () {
		agent.speed = 1;
		slowEffect.SetActive(true);
		yield return new WaitForSeconds(3);
		// This sets startSpeed rather than the speed from before, so when a slow and a boost
		// overlap, whichever ends first brings the dog back to its start speed.
		agent.speed = startSpeed;
		slowEffect.SetActive(false);
	}
	IEnumerator speedBoost () {
		// Example: a chase speed of 12 becomes 24 for three seconds.
		agent.speed = startSpeed*2;
		fastEffect.SetActive(true);
		yield return new WaitForSeconds(3);
		agent.speed = startSpeed;
		fastEffect.SetActive(false);
	}
}
