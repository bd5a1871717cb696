using UnityEngine;
using System.Collections;

/// <summary>
/// Marks a prop that shows an effect when the cat or the dog pushes it. A reused effect is hidden
/// again after 3 s, so it can show on the next hit.
/// </summary>
public class HasEffect : MonoBehaviour {

	public GameObject Effect;
	public bool reused;
	
	public IEnumerator deAct () {
		yield return new WaitForSeconds(3);
		if(Effect != null) {
			Effect.SetActive(false);
		}
	}
}
