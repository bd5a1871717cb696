using UnityEngine;
using System.Collections;

public class RandomiseBark : MonoBehaviour 
{
	/// <summary>
	/// Minimum seconds to wait before playing the next audio.
	/// </summary>
	public float minTime = 3.0f;
	
	/// <summary>
	/// Maximum seconds to wait before playing the next audio.
	/// </summary>
	public float maxTime = 10.0f;
	
	/// <summary>
	/// A Component cache of this gameObject.
	/// </summary>
	private AudioSource audio;

	/// <summary>
	/// A Component cache of this gameObject.
	/// </summary>
	private NavMeshAgent agent;

	void Start()
	{
		this.agent = this.GetComponent<NavMeshAgent>();
		
		this.audio = this.GetComponent<AudioSource>();
		
		this.StartCoroutine(bark());
	}
	
	IEnumerator bark()
	{
		// Barks at once, then every minTime to maxTime seconds; the agent is checked only after
		// each wait, so barking stops on the next wake.
		while(this.agent.enabled == true)
		{
			this.audio.Play();
			
			float nextBark = Random.Range(this.minTime, this.maxTime);
			
			yield return new WaitForSeconds(nextBark);
		}
	}
}
