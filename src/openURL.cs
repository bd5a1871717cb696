/*
 * On click, opens the configured address through Application.OpenURL.
 */
using UnityEngine;

public class openURL : MonoBehaviour 
{
	public string urlToOpen;
	
	void OnClick()
    {
        Application.OpenURL(urlToOpen);
    }
}
