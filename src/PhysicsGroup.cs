/*
 * When wasHit is called, disables this object's collider and lets every child rigidbody fall under
 * gravity. Each child is also pushed away from the hit point with an impulse.
 */
using UnityEngine;

public class PhysicsGroup : MonoBehaviour 
{
	Transform[] tChildren;
	public float hitMult = 7.0f;
	// Use this for initialization
	void Start () 
	{
		// Filled once in Start, so wasHit needs Start to have run; the array includes this
		// object's own transform.
		tChildren = GetComponentsInChildren<Transform>();
	}
	
	public void wasHit(Vector3 incPos)
	{
		//Activate all rigidbodies
		collider.enabled = false;
		foreach(Transform curChild in tChildren)
		{
			// The normalized offset from the hit point sets direction only, with hitMult giving
			// the impulse strength.
			Vector3 forceDir = curChild.position;
			forceDir-=incPos;
			forceDir.Normalize();
			
			if(curChild.rigidbody != null)
			{
				curChild.rigidbody.useGravity = true;
				curChild.rigidbody.isKinematic = false;
				curChild.rigidbody.AddForce(forceDir * hitMult,ForceMode.Impulse);
			}
		}
	}
}
