using UnityEngine;

public class CrTextScr : MonoBehaviour {
	
	public float Speed;
	
	// Update is called once per frame
	void Update () {
		// Rises only until the world height reaches 1.8, then stops.
		if(transform.position.y < 1.8f){
		    transform.Translate(Vector3.up * Time.deltaTime * Speed);
		}
	}
}
