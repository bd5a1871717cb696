/*
 * Toggles an AudioSource from a UI click. turnOn holds the action the next click performs, and the
 * label names that action. The music button reads its starting state from MusicStatus, and each
 * click stores "Music" in PlayerPrefs as 1 for on and 0 for off.
 */
using UnityEngine;

public class TurnOnOff : MonoBehaviour {

	public AudioSource thisAs;
	UISprite uiSprScr;

	bool turnOn;
	public bool musicBtn;
	public UILabel musicLab;


	void Awake () {

		uiSprScr = gameObject.GetComponentInChildren<UISprite>();
	
		bool isOn = thisAs.gameObject.GetComponent<MusicStatus>().AsIsEnabled;

		if(musicBtn){

			turnOn = !isOn;

			if(turnOn){
				musicLab.text = "Music On";
			}else{
				musicLab.text = "Music Off";
			}

		}else{

			turnOn = false;
			musicLab.text = "Music Off";

		}
	
	}

	public void OnClick(){
	
		turnIt();
	}

	void turnIt(){
	
		int num;

		if(!turnOn){
			musicLab.text = "Music On";
			num = 0;
		}else{
			musicLab.text = "Music Off";
			num = 1;
		}

		thisAs.enabled = turnOn;

		if(turnOn){
			thisAs.Play();
		
		}
	
		if(musicBtn){
			PlayerPrefs.SetInt("Music",num);
		}
		turnOn = !turnOn;
	
	}

}
