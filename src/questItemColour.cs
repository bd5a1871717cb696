/*
 * Holds one inspector-set color, black by default, with no logic.
 */
using UnityEngine;

public class questItemColour : MonoBehaviour 
{
	public Color questItemColor = Color.black;
	
}
