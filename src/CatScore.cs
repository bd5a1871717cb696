/*
 * Keeps the run's score in a label, plus a fish-bone count and a high score that persist in
 * PlayerPrefs. Each added score is multiplied by the saved difficulty level and also shown once as
 * a "+N" pop-up on whichever pop-up label is free.
 */
using UnityEngine;

public class CatScore : MonoBehaviour {

	public UILabel scorelab;
	private int score;
	
	public GameObject[] scLabs;
	
	public UILabel fishScrLab;
	private int fishCollected;
	private int highScore;
	private int scoreDiffMult;
	
	void Start () {
		
		score = 0;
		scorelab.text = "0";
		
		
		if(PlayerPrefs.HasKey("fishBones")){
			fishCollected = PlayerPrefs.GetInt("fishBones");
		}else{
			fishCollected = 0;
		}
		
		fishScrLab.text = fishCollected.ToString();
	
		if(PlayerPrefs.HasKey("HighScore")){
			highScore = PlayerPrefs.GetInt("HighScore");
		}
		
		
		// PlayerPrefs.GetInt returns 0 for a missing key, and then every addScore adds 0.
		scoreDiffMult = PlayerPrefs.GetInt("diffLevel");
	}
	
	public void addScore(int num){
		
		// Example: addScore(50) with difficulty 2 adds 100 to the total and the pop-up reads
		// "+100".
		int tempScore = num * scoreDiffMult;
		score += tempScore;
		scorelab.text = score.ToString();
		
		// Integer Random.Range excludes its upper bound, so the pick lies in 0..Length-1.
		var r = Random.Range(0, scLabs.Length);
		int rCount = 0; 
		
		bool activeLab = false;
		// Visits each label at most once, wrapping from the random start: with three labels and r
		// = 2 the order is 2, 0, 1. If every label is already showing, no pop-up appears.
		while(rCount < scLabs.Length && !activeLab){
			rCount++;
			ShowScoreLab scrLab = scLabs[r].GetComponent<ShowScoreLab>();
			
			if(!scrLab.isOn){
				scLabs[r].GetComponent<UILabel>().text = "+"+tempScore;
				scrLab.fadeIn();
				activeLab = true;
			}
			r = (r + 1) % scLabs.Length;
		}
	}
	
	public void addFish(){
		fishCollected++;
		fishScrLab.text = fishCollected.ToString();
		
		PlayerPrefs.SetInt("fishBones",fishCollected);
	}
	
	public void saveScore(){
		
		// Compares with the high score read in Start, not with any value saved since.
		if(score>highScore){
			PlayerPrefs.SetInt("HighScore",score);
		}
	}
}
