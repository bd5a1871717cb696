/*
 * Plays intro pages in order. Each page fades in, stays for its own entry in timeToStay, and then
 * fades out as the next fades in. After the last page, or when return or space is pressed, it
 * shows the loading label and loads lvl1-0.
 */
using UnityEngine;
using System.Collections;

public class introPages : MonoBehaviour 
{
	public GameObject[] pages;
	public float[] timeToStay;
	public float alphaDuration;
	public GameObject loadingLabel;
	
	int curPage;
	
	void Start () 
	{
		if(loadingLabel != null)
		{
			loadingLabel.SetActive(false);
		}
		
		curPage = 0;
		// The first page fades in over seven times the base duration.
		TweenAlpha.Begin(pages[curPage],alphaDuration * 7.0f,1.0f);
		StartCoroutine(LoadPage());
	}
	
	void Update()
	{
		if(Input.GetKeyDown("return") || Input.GetKeyDown("space"))
			{
				if(loadingLabel != null)
				{
					loadingLabel.SetActive(true);
				}
				Application.LoadLevel("lvl1-0");
			}
	}
	
	IEnumerator LoadPage()
	{
		// timeToStay needs one entry per page, indexed by curPage.
		yield return new WaitForSeconds(timeToStay[curPage]);
		TweenAlpha.Begin(pages[curPage],alphaDuration * 2.0f,0.0f);
		
		curPage++;
		if(curPage < pages.Length)
		{
			TweenAlpha.Begin(pages[curPage],alphaDuration,1.0f);
			
			// Each step starts the next step as a new coroutine.
			StartCoroutine(LoadPage());
		}
		else
		{
			if(loadingLabel != null)
		{
			loadingLabel.SetActive(true);
		}
			Application.LoadLevel("lvl1-0");
		}
	}

}
