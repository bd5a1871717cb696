using UnityEngine;

public class FenceScr : MonoBehaviour 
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
		foreach(Transform curChild in tClildren)
		{
			Vector3 difRot = curChild.position;
			difRot-=incPos;
			difRot.Normalize();
			
			if(curChild.rigidbody != null)
			{
				curChild.rigidbody.useGravity = true;
				curChild.rigidbody.isKinematic = false;
				curChild.rigidbody.AddForce(difRot * hitMult,ForceMode.Impulse);
			}
		}
	}
	
}
