/*
 * Shows a start screen for a short countdown, then waits for a finger lift to begin. In a level,
 * it starts the music and enables the dog script. It also swaps the camera scripts, enables the
 * joysticks and deactivates itself. On the main menu it instead plays the cat and dog success
 * animations and reveals the difficulty choice, once. The menu also shows the saved high score and
 * fishbone count.
 */
using UnityEngine;

public class initCat : MonoBehaviour 
{
	public bool mMenu;
	public float timeLim = 10;
	public DogHunt dogScr;
	public GameObject startUI;
	bool startNow;
	float runningTime;
	
	float timeAdj = 1;
	
	public UILabel targLab;
	public UILabel highScrLab;
	public UILabel fishScrLab;
	
	public TouchJoystick[] joys;
	public GameObject hintLab;
	
	
	//Main menu variables
	public GameObject difficultyUi;
	public AudioSource musSrc;
	public Animation catMenu;
	public Animation dogMenu;
	public GameObject menuPart;
	
	bool hasInit;
	
	// Use this for initialization
	void Start () 
	
	{
		// Restores normal time so the scene runs even if it was loaded while time was stopped.
		Time.timeScale = 1;
		if(mMenu)
		{
			hasInit = false;
			if(highScrLab != null)
			{
				int dispScore = PlayerPrefs.GetInt("HighScore");
				highScrLab.text = "High Score:" + dispScore.ToString();
			}
			
			if(fishScrLab!=null)
			{
				int fishbones = PlayerPrefs.GetInt("fishBones");
				fishScrLab.text = fishbones.ToString();
			}
		}
		else
		{
			targLab.text = "loading";
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts frames, not seconds, adding timeAdj twice per frame until past timeLim. With
		// timeLim 10 and timeAdj 1, the values run 2, 4, 6, 8, 10, then 11, so the start opens on
		// the sixth frame.
		runningTime += timeAdj;
	
		if(runningTime > timeLim)
		{
			startNow = true;	
		}
		else
		{
				runningTime += timeAdj;
		}
	
		if(startNow)
		{
			if(!mMenu)
			{
				targLab.text = "tap to play";
			}
			// Only the first touch is read; play begins when it ends while time is not stopped.
			if(Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				if(touch.phase == TouchPhase.Ended && Time.timeScale!=0)
				{
					if(!mMenu)
					{
						//play music
						musSrc.Play();
						
						dogScr.enabled = true;
						//Other initial game states
						startUI.SetActive(false);
						
						
						//Disable hintlabel
						hintLab.SetActive(false);
						
						// Hands the main camera from its intro script to orbit control; both
						// components must be on it.
						Camera.main.gameObject.GetComponent<initCamera>().enabled = false;
						Camera.main.gameObject.GetComponent<MouseOrbit>().enabled = true;
						
						//Enable joysticks
						foreach (TouchJoystick joystick in joys)
						{
							joystick.Enable();
						}
						
						// Deactivating this object stops its Update, so the level start runs only
						// once.
						gameObject.SetActive(false);
					}	
					else
					{
						// hasInit keeps the menu reveal from repeating on later taps.
						if(Time.timeScale!=0 && !hasInit)
						{
							hasInit = true;
							targLab.gameObject.SetActive(false);
							catMenu.CrossFade("Success Cat");
							dogMenu.CrossFade("Success Dog");
							gameObject.GetComponent<AudioSource>().Play();
							menuPart.SetActive(true);
							difficultyUi.SetActive(true);
						}
					}
				}
			}

			
		}
	}
}
