/*
 * Breaks the object apart when wasHit is called. It turns off this object's collider and gives
 * every child rigidbody gravity and an outward impulse away from the hit point.
 */
using UnityEngine;

public class FenceScr : MonoBehaviour 
{
	Transform[] tChildren;
	public float hitMult = 7.0f;
	// Use this for initialization
	void Start () 
	{
		// Start must run before wasHit, since this array is filled only here; it also contains
		// this object's own transform.
		tChildren = GetComponentsInChildren<Transform>();
	}
	
	public void wasHit(Vector3 incPos)
	{
		//Activate all rigidbodies
		collider.enabled = false;
		foreach(Transform curChild in tChildren)
		{
			// The normalized vector from the hit point to the child means hitMult alone sets the
			// impulse size; a child sitting at the hit point gets a zero vector and no push.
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
