/*
 * Each frame stretches a two-point line from this object to the fishbone transform.
 */
using UnityEngine;

public class LineRendererControl : MonoBehaviour {

	LineRenderer lRenderer;
	public Transform fishbone;
	
	void Awake(){
		lRenderer = GetComponent<LineRenderer>();
	}
	
	void Update(){
	
		lRenderer.SetPosition(0,transform.position);
		lRenderer.SetPosition(1,fishbone.position);
	
	}
}
