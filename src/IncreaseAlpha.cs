/*
 * Raises the material's alpha from 0 toward 1 by incrValue each frame, keeping the starting RGB.
 */
using UnityEngine;

public class IncreaseAlpha : MonoBehaviour {
	
	float alphV;
	Color oldColor;
	
	public float incrValue = 0.01f;
	
	void Start () {
		alphV = 0;
		oldColor = renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		// The step is per frame, not per second, and the last step can pass 1: 0.3 gives 0.3, 0.6,
		// 0.9, 1.2.
		if(alphV < 1f) {
		    alphV+= incrValue;
		    Color theColor = new Color(oldColor.r, oldColor.g, oldColor.b, alphV);
		    renderer.material.SetColor("_Color", theColor);
		}
	}
}
