using UnityEngine;

/// <summary>
/// One level built in code, as its scene holds it: ground, the cat and the dog, the joystick, the
/// camera, the joysticks, the zoom bar, the labels, two fish bones, a group of barrels and the start script.
/// </summary>
public class Level
{
	public GameObject cat, dog, joysticks, joystick, cameraPad, cameraObj, startUI, hintLab, caughtUI, fishUI, barrels, music;
	public GameObject[] fishbones;
	public UILabel prompt, score, fish;
	public UIScrollBar zoom;
	public initCat start;

	public static GameObject Make(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		return go;
	}

	static T Box<T>(GameObject go, Vector3 size, bool trigger) where T : Collider, new()
	{
		T box = go.AddComponent<T>();
		box.size = size;
		box.center = new Vector3(0, size.y / 2, 0);
		box.isTrigger = trigger;
		return box;
	}

	static UILabel Label(string name)
	{
		return Make(name, Vector3.zero).AddComponent<UILabel>();
	}

	static GameObject Hidden(string name)
	{
		GameObject go = Make(name, Vector3.zero);
		go.SetActive(false);
		return go;
	}

	/// <summary>A joystick, or a touch pad, at a fraction of the screen width.</summary>
	public static TouchJoystick Stick(string name, float x, bool pad, Transform parent = null)
	{
		GameObject go = Make(name, new Vector3(x, 0.3f, 0), "joystick");
		go.transform.parent = parent;
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.texture = new Texture();
		gui.pixelInset = new Rect(-50, -50, 100, 100);
		TouchJoystick stick = go.AddComponent<TouchJoystick>();
		stick.touchPad = pad;
		return stick;
	}

	static Animation Clips(GameObject go, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string n in names) anim.AddClip(new AnimationClip { name = n }, n);
		return anim;
	}

	public Level()
	{
		PlayerPrefs.SetInt("diffLevel", 2);
		Box<BoxCollider>(Make("Ground", new Vector3(0, -1, 0)), new Vector3(200, 1, 200), false);
		music = Make("MusicObject", Vector3.zero);
		AudioSource musSrc = music.AddComponent<AudioSource>();

		joysticks = Make("Joysticks", Vector3.zero);
		TouchJoystick move = Stick("Joystick", 0.2f, false, joysticks.transform), pad = Stick("CameraPad", 0.8f, true, joysticks.transform);
		move.enabled = pad.enabled = false;
		joystick = move.gameObject;
		cameraPad = pad.gameObject;

		cat = Make("Cat", Vector3.zero, "Player");
		dog = Make("Dog", new Vector3(0, 0, -25), "Enemy");
		Box<CharacterController>(cat, new Vector3(1, 1, 1), false);
		Clips(cat, "Idle Cat", "Walk Cat", "Run Cat", "Jump Cat", "Rolling Cat", "Success Cat", "Failure Cat", "Fall Cat");
		cat.AddComponent<AudioSource>();
		cat.AddComponent<LineRenderer>();
		ThirdPersonController tpc = cat.AddComponent<ThirdPersonController>();
		tpc.idleAnimation = new AnimationClip { name = "Idle Cat" };
		tpc.walkAnimation = new AnimationClip { name = "Walk Cat" };
		tpc.runAnimation = new AnimationClip { name = "Run Cat" };
		tpc.jumpPoseAnimation = new AnimationClip { name = "Jump Cat" };
		tpc.touchJoystick = joystick;
		tpc.slowEffect = Hidden("Slow");
		tpc.fastEffect = Hidden("Fast");
		tpc.dogPos = dog.transform;
		tpc.MusicObj = musSrc;
		tpc.failureSound = new AudioClip();

		CatScore catScore = cat.AddComponent<CatScore>();
		catScore.scorelab = score = Label("Score");
		catScore.fishScrLab = fish = Label("Fish");
		catScore.scLabs = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			catScore.scLabs[i] = Make("Pop" + i, Vector3.zero);
			catScore.scLabs[i].AddComponent<UILabel>();
			Clips(catScore.scLabs[i], "scorePop");
			ShowScoreLab pop = catScore.scLabs[i].AddComponent<ShowScoreLab>();
			pop.timeToStay = 1;
			pop.fadeTime = 0.5f;
		}

		fishbones = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			fishbones[i] = Make("Fishbone" + i, new Vector3(i * 3 - 3, 0, 8), "fishbone");
			Box<BoxCollider>(fishbones[i], new Vector3(1, 1, 1), true);
			fishbones[i].SetActive(false);
		}
		FishSpawn spawn = cat.AddComponent<FishSpawn>();
		spawn.fishbones = fishbones;
		spawn.lrSCR = cat.AddComponent<LineRendererControl>();

		fishUI = Hidden("FishboneUI");
		DemolishTown demolish = cat.AddComponent<DemolishTown>();
		demolish.Dog = dog;
		demolish.fishboneUI = fishUI;
		demolish.joysticks = joysticks;
		demolish.MousicObj = musSrc;
		demolish.fishScr = spawn;
		cat.AddComponent<dialogueMove>().enabled = false;

		caughtUI = Hidden("CaughtUI");
		Box<BoxCollider>(dog, new Vector3(1.5f, 1, 1.5f), true);
		Clips(dog, "Run Dog", "Success Dog");
		dog.AddComponent<NavMeshAgent>();
		DogHunt hunt = dog.AddComponent<DogHunt>();
		hunt.enabled = false;
		hunt.Cat = cat;
		hunt.caughtUI = caughtUI;
		hunt.joysticks = joysticks;
		hunt.fishUI = fishUI;
		hunt.slowEffect = Hidden("DogSlow");
		hunt.fastEffect = Hidden("DogFast");

		barrels = Make("Barrels", new Vector3(0, 0, 4), "phGroup");
		Box<BoxCollider>(barrels, new Vector3(2, 1, 1), true);
		barrels.AddComponent<PhysicsGroup>();
		for (int i = 0; i < 3; i++)
		{
			GameObject barrel = Make("Barrel" + (i + 1), new Vector3(i - 1, 0.5f, 4));
			barrel.transform.parent = barrels.transform;
			barrel.AddComponent<Rigidbody>().isKinematic = true;
		}

		zoom = Make("ZoomBar", Vector3.zero).AddComponent<UIScrollBar>();
		zoom.scrollValue = 0.5f;
		cameraObj = Make("Main Camera", new Vector3(0, 20, 0), "MainCamera");
		cameraObj.AddComponent<Camera>();
		cameraObj.AddComponent<initCamera>().initPos = Make("CameraStart", new Vector3(0, 5, -10)).transform;
		MouseOrbit orbit = cameraObj.AddComponent<MouseOrbit>();
		orbit.enabled = false;
		orbit.target = cat.transform;
		orbit.touchJoystick = cameraPad;
		orbit.scrollScr = zoom;
		orbit.scrollLimit = 5;

		startUI = Make("StartUI", Vector3.zero);
		hintLab = Make("Hint", Vector3.zero);
		start = Make("Start", Vector3.zero).AddComponent<initCat>();
		start.dogScr = hunt;
		start.startUI = startUI;
		start.hintLab = hintLab;
		start.targLab = prompt = Label("Prompt");
		start.joys = new TouchJoystick[] { move, pad };
		start.musSrc = musSrc;
	}

	/// <summary>The finger on the joystick: where it is on screen and what it does this frame.</summary>
	public static void Touch(float x, float y, TouchPhase phase)
	{
		Host.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase, tapCount = 1 });
	}
}
