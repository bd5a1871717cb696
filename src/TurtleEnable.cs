/*
 * Keeps this trigger on the turtle's position and activates the turtle when the player enters. On
 * player exit, a turtle that was not hit is just hidden. A hit one, whether it uses TurtleMove or
 * RabbitMove, is reset to its start pose, which also hides it.
 */
using UnityEngine;

public class TurtleEnable : MonoBehaviour {
	
	public GameObject Turtle;
	Transform tTurtle;
	// Use this for initialization
	void Start () {
		tTurtle = Turtle.transform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = tTurtle.position;
	}
	
	void OnTriggerEnter ( Collider other ) {
		if(other.gameObject.tag == "Player") {
			Turtle.SetActive(true);
			
		}
	}
	
	void OnTriggerExit ( Collider other ) {
		if(other.gameObject.tag == "Player") {
			
			TurtleMove ttm = Turtle.GetComponent<TurtleMove>();
			RabbitMove rbm = Turtle.GetComponent<RabbitMove>();
			
			bool isturHit = false;
			
			if(ttm != null) {
				isturHit = ttm.isHit;
			}
			else if(rbm != null) {
				isturHit = rbm.isHit;
			}
			
			
			if(!isturHit) { 
                Turtle.SetActive(false);
			}
			else {
				if(ttm != null) {
					ttm.Reset();
					
				}
				else if(rbm != null) {
					rbm.Reset();
				}
				
			}	
		
		}
	}
	
}
