/*
 * Reacts when a collider tagged Player or Enemy enters the trigger. The hydrant becomes physical,
 * is launched upward and spun, and shows its water effect. A CatScore on the intruder gets 10
 * points, and the hydrant is destroyed one second later.
 */
using UnityEngine;
using System.Collections;

public class HydrantScr : MonoBehaviour 
{
	public GameObject waterEffect;
	public float forceMult = 10.0f;

	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy"){
		rigidbody.isKinematic = false;
		rigidbody.AddForce(Vector3.up * forceMult,ForceMode.Impulse);
		rigidbody.AddTorque(Vector3.left * forceMult,ForceMode.Impulse);
		waterEffect.SetActive(true);
		
		CatScore curScore = other.gameObject.GetComponent<CatScore>();
		if(curScore != null)
		{
			// cat smash
			curScore.addScore(10);
		}
		
		// The delay keeps the launch and water visible for a second; each entry before then starts
		// another coroutine.
		StartCoroutine(destThis());
		}
	}
	
	IEnumerator destThis()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}
}
