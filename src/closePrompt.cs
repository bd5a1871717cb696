/*
 * On click, deactivates the parent object that holds this component.
 */
using UnityEngine;

public class closePrompt : MonoBehaviour 
{
    void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
