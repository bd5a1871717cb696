using UnityEngine;

public class PhysicsGroup : MonoBehaviour 
{
	Transform[] tClildren;
	public float hitMult = 7.0f;
	// Use this for initialization
	void Start () 
	{
		tClildren = GetComponentsInChildren<Transform>();
	}
	
	public void wasHit(Vector3 incPos)
	{
		//Activate all rigidbodies
		collider.enabled = false;
		// GetComponentsInChildren also returns this object's own transform, so a rigidbody here is
		// pushed too.
		foreach(Transform curChild in tClildren)
		{
			Vector3 difRot = curChild.position;
			difRot-=incPos;
			difRot.Normalize();
			
			if(curChild.rigidbody != null)
			{
				// isKinematic is cleared before AddForce, because forces on a kinematic body are
				// ignored.
				curChild.rigidbody.useGravity = true;
				curChild.rigidbody.isKinematic = false;
				curChild.rigidbody.AddForce(difRot * hitMult,ForceMode.Impulse);
			}
		}
	}
}
