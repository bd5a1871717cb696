/*
 * Activates one fishbone picked at random and hands its transform to the line renderer script.
 */
using UnityEngine;

public class FishSpawn : MonoBehaviour 
{
	public GameObject[] fishbones;
	public LineRendererControl lrSCR;
	int toAct;
	
	int prevfish;
	// Use this for initialization
	void Start () 
	{
		giveNew();
	}
	
	public void giveNew()
	{
		// Rerolls until the pick differs from the last one. Both start at 0, so index 0 is never
		// the first pick when there are two or more.
		while(toAct == prevfish && fishbones.Length > 1)
			toAct = Random.Range(0,fishbones.Length);
		
		prevfish = toAct;
		
		fishbones[toAct].SetActive(true);
		lrSCR.fishbone = fishbones[toAct].transform;
	}
}
