/*
 * At start, restores the sibling scroll bar's value from the saved scrollValue preference, if one
 * exists.
 */
using UnityEngine;

public class getZoom : MonoBehaviour
{
    void Start()
    {
		UIScrollBar thisSlider = GetComponent<UIScrollBar>();
		
		if(PlayerPrefs.HasKey("scrollValue"))
        thisSlider.scrollValue = PlayerPrefs.GetFloat("scrollValue");
    }
}
