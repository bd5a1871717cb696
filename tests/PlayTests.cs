/*
 * End-to-end play tests that build a level or loose props through the `Scene` helpers, feed
 * touches, step the engine in fixed frames, and assert on positions, states, UI, sounds, scores
 * and `PlayerPrefs`. `Play` gets a started level, and `Hold` and `HoldUntil` steer the cat with a
 * finger on the joystick. `Finger` adds raw touches with explicit ids so that two fingers can be
 * followed separately. Tests that loop over cases call `Host.Reset` before each pass, because only
 * the first pass gets the reset from the `Scene` constructor.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Scene
{
	/// <summary>The level, past its start: the first lifted touch has started play.</summary>
	static Level Play(float dogZ = -25)
	{
		Level level = new Level();
		level.dog.transform.position = new Vector3(0, 0, dogZ);
		Run(1.1f);
		Level.Touch(400, 240, TouchPhase.Ended);
		Run(0.3f);
		return level;
	}

	/// <summary>A finger on the joystick, pushed by (x, y) of its range for the given time.</summary>
	static void Hold(float x, float y, float seconds)
	{
		// The first press lands on the joystick's own spot, so each later move of 50 pixels per
		// unit of `x` or `y` is measured from there. `Hold(x, y, 0)` only presses and takes a
		// single 0.05 s step.
		Level.Touch(160, 144, TouchPhase.Began);
		Host.Step(0.05f);
		for (float t = 0; t < seconds; t += 0.05f)
		{
			Level.Touch(160 + 50 * x, 144 + 50 * y, TouchPhase.Moved);
			Host.Step(0.05f);
		}
	}

	/// <summary>Keeps the finger pushed by (x, y) until done, or 10 s.</summary>
	static void HoldUntil(System.Func<bool> done, float x = 0, float y = 1)
	{
		Hold(x, y, 0);
		// The cap of 200 steps of 0.05 s gives the 10 s limit. This helper never fails on its own,
		// so each caller asserts the condition again afterwards.
		for (int i = 0; i < 200 && !done(); i++)
		{
			Level.Touch(160 + 50 * x, 144 + 50 * y, TouchPhase.Moved);
			Host.Step(0.05f);
		}
	}

	static GameObject Prop(string name, Vector3 at, string tag, bool trigger = false)
	{
		// Gives the prop a box collider (a trigger if asked) and a kinematic body, plus the audio
		// and animation parts that the hit scripts use.
		GameObject go = Level.Make(name, at, tag);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<AudioSource>();
		go.AddComponent<Animation>();
		return go;
	}

	static void Finger(int id, float x, float y, TouchPhase phase)
	{
		Host.touches.Add(new Touch { fingerId = id, position = new Vector2(x, y), phase = phase });
	}

	static void AssertNear(Vector3 expected, Vector3 actual, float within = 0.05f)
	{
		// Compares by distance, so `within` bounds the length of the whole error vector rather
		// than each axis.
		Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void LevelStartsOnTheFirstLiftedTouch()
	{
		Level level = new Level();
		// After 0.1 s the level still shows "loading"; after 0.6 s in all, it shows "tap to play"
		// and the dog is not yet hunting.
		Host.Step(0.1f);
		Assert.Equal("loading", level.prompt.text);
		Run(0.5f);
		Assert.Equal("tap to play", level.prompt.text);
		Assert.False(level.dog.GetComponent<DogHunt>().enabled);
		Level.Touch(400, 240, TouchPhase.Ended);
		Host.Step(0.1f);
		// One lifted touch starts the music and the hunt, hides the start UI, and hands the camera
		// from `initCamera` over to `MouseOrbit` and the joystick.
		Assert.True(level.music.GetComponent<AudioSource>().isPlaying && level.dog.GetComponent<DogHunt>().enabled);
		Assert.False(level.startUI.activeSelf || level.hintLab.activeSelf || level.start.gameObject.activeSelf);
		Assert.False(level.cameraObj.GetComponent<initCamera>().enabled);
		Assert.True(level.cameraObj.GetComponent<MouseOrbit>().enabled && level.joystick.GetComponent<TouchJoystick>().enabled);
	}

	[Fact]
	public void JoystickAndTouchPadFollowTheirFingers()
	{
		// A stick made before `Host.Reset` is stepped and then dropped, so the sticks below must
		// work on their own after a reset.
		Level.Stick("earlier scene", 0.2f, false);
		Host.Step(0.1f);
		Host.Reset();
		TouchJoystick stick = Level.Stick("stick", 0.2f, false), pad = Level.Stick("pad", 0.7f, true);
		Host.Step(0.1f);
		// Finger 0 taps, lifts and presses again on the stick, which must give a tap count of 2.
		// Finger 1 presses at x 540, on the pad's side of the screen.
		Finger(0, 160, 144, TouchPhase.Began);
		Host.Step(0.1f);
		Finger(0, 160, 144, TouchPhase.Ended);
		Host.Step(0.1f);
		Finger(0, 160, 144, TouchPhase.Began);
		Finger(1, 540, 120, TouchPhase.Began);
		Host.Step(0.1f);
		Assert.Equal(2, stick.tapCount);
		Finger(0, 260, 169, TouchPhase.Moved);
		Finger(1, 565, 120, TouchPhase.Moved);
		Host.Step(0.1f);
		// Finger 0 moved 100 pixels right and 25 up from the stick's centre and reads as (1, 0.5).
		// The stick's texture follows it to an inset x of 160.
		Assert.Equal(new Vector2(1, 0.5f), stick.position);
		Assert.Equal(160f, stick.GetComponent<GUITexture>().pixelInset.x);
		Assert.Equal(new Vector2(0.5f, 0), pad.position);
		// Finger 0 lifts while finger 1 slides onto the stick's spot. The stick must stay down,
		// now held by finger 1, while the pad lets go and reads zero.
		Finger(0, 260, 169, TouchPhase.Ended);
		Finger(1, 160, 144, TouchPhase.Moved);
		Host.Step(0.1f);
		Assert.True(stick.isFingerDown);
		Assert.False(pad.isFingerDown);
		Assert.Equal(Vector2.zero, pad.position);
		Finger(1, 160, 144, TouchPhase.Ended);
		Host.Step(0.1f);
		Assert.Equal(Vector2.zero, stick.position);
		Assert.False(stick.isFingerDown);
	}

	[Fact]
	public void JoystickDeadZoneAndNormalize()
	{
		TouchJoystick stick = Level.Stick("stick", 0.2f, false);
		stick.deadZone = new Vector2(0.2f, 0.2f);
		stick.normalize = true;
		Host.Step(0.1f);
		Finger(0, 160, 144, TouchPhase.Began);
		Host.Step(0.1f);
		// A move of 5 pixels right and 25 down. On the scale of the previous test, 5 pixels is
		// 0.05, inside the 0.2 dead zone, so x reads 0. The 25 pixels are 0.5, and (0.5 - 0.2) /
		// (1 - 0.2) = 0.375 matches the expected y.
		Finger(0, 165, 119, TouchPhase.Moved);
		Host.Step(0.1f);
		Assert.Equal(0, stick.position.x);
		Assert.Equal(-0.375f, stick.position.y, 4);
	}

	[Fact]
	public void CatFallsToTheGroundThenRunsWhereTheJoystickPointsFromTheCamera()
	{
		Level level = new Level();
		// The cat starts 2 units up and must have settled at y 0, idle, within 1.1 s.
		level.cat.transform.position = new Vector3(0, 2, 0);
		ThirdPersonController cat = level.cat.GetComponent<ThirdPersonController>();
		Run(1.1f);
		Assert.True(cat.isOnGound);
		Assert.Equal(0, level.cat.transform.position.y, 3);
		Assert.Equal(CharacterState.Idle, cat._characterState);
		Level.Touch(400, 240, TouchPhase.Ended);
		Run(0.3f);
		// A short push reads as walking; a full second of pushing right reads as running. With the
		// camera behind the cat, right on the stick sends the cat along +x, facing (1, 0, 0).
		Hold(1, 0, 0.01f);
		Assert.Equal(CharacterState.Walking, cat._characterState);
		Hold(1, 0, 1);
		Assert.Equal(CharacterState.Running, cat._characterState);
		Assert.True(level.cat.GetComponent<Animation>().IsPlaying("Run Cat"));
		Assert.True(level.cat.transform.position.x > 2);
		AssertNear(new Vector3(1, 0, 0), level.cat.transform.forward);
	}

	[Fact]
	public void SpeedBoostAndSlowLastThreeSeconds()
	{
		ThirdPersonController cat = Play().cat.GetComponent<ThirdPersonController>();
		// Speed 12 is the boost, 1 is the slow and 6 is normal. At 2.9 s the change still holds
		// and by 3.1 s it has ended with its effect hidden. The second pass checks that a slow
		// also ends after a boost.
		foreach (bool slowed in new[] { false, true })
		{
			cat.speedChange(slowed);
			Assert.Equal(slowed ? 1 : 12, cat.runSpeed);
			Assert.True((slowed ? cat.slowEffect : cat.fastEffect).activeSelf);
			Run(2.9f);
			Assert.NotEqual(6, cat.runSpeed);
			Run(0.2f);
			Assert.Equal(6, cat.runSpeed);
			Assert.False(cat.slowEffect.activeSelf || cat.fastEffect.activeSelf);
		}
	}

	[Fact]
	public void SolidObstacleKnocksTheCatBackUntilImpDur()
	{
		Level level = Play();
		ThirdPersonController cat = level.cat.GetComponent<ThirdPersonController>();
		cat.impDur = 1;
		cat.crushSound = new AudioClip();
		// A plain wall tagged `imoveObj` at x 2, right in the cat's path.
		Level.Make("Wall", new Vector3(2, 0, 0), "imoveObj").AddComponent<BoxCollider>();
		Hold(1, 0, 0.6f);
		Assert.True(cat.hasGravity && cat.isRolling);
		Assert.True(level.cat.GetComponent<Animation>().IsPlaying("Fall Cat"));
		Assert.Contains(cat.crushSound, level.cat.GetComponent<AudioSource>().oneShots);
		// After the hit, the cat must roll backwards for the next 0.5 s, and once `impDur` of 1 s
		// has passed both `hasGravity` and `recoverHit` are off.
		float x = level.cat.transform.position.x;
		Run(0.5f);
		Assert.True(level.cat.transform.position.x < x);
		Run(0.5f);
		Assert.False(cat.hasGravity || cat.recoverHit);
	}

	[Fact]
	public void FenceMakesTheCatJumpOnlyAboveSpeedOne()
	{
		Level level = Play(-200);
		Collider fence = Level.Make("Fence", new Vector3(3, 0, 0), "Fence").AddComponent<BoxCollider>();
		fence.isTrigger = true;
		// The fence trigger is delivered straight to the cat while it stands still. Staying at y 0
		// shows that a standing cat does not jump.
		level.cat.SendMessage("OnTriggerEnter", fence);
		Host.Step(0.05f);
		Assert.Equal(0, level.cat.transform.position.y);
		HoldUntil(() => level.cat.transform.position.y > 0.1f, 1, 0);
		Assert.True(level.cat.transform.position.y > 0.1f);
		AnimationState pose = level.cat.GetComponent<Animation>()["Jump Cat"];
		// Once running, the cat rises. The jump pose then plays backwards (negative speed), and
		// the cat lands at y 0 with `jumping` cleared.
		HoldUntil(() => pose.speed < 0, 1, 0);
		Assert.True(pose.speed < 0);
		HoldUntil(() => level.cat.transform.position.y == 0, 1, 0);
		Assert.False(level.cat.GetComponent<ThirdPersonController>().jumping);
	}

	[Fact]
	public void PushedPropFliesShowsItsEffectAndScores()
	{
		foreach (bool reused in new[] { true, false })
		{
			Host.Reset();
			Level level = Play();
			ThirdPersonController cat = level.cat.GetComponent<ThirdPersonController>();
			cat.barrelSound = new AudioClip();
			// A physics prop tagged `phObj` at x 2, in the cat's path to the right.
			HasEffect prop = Prop("Barrel2", new Vector3(2, 0, 0), "phObj").AddComponent<HasEffect>();
			prop.reused = reused;
			prop.Effect = Make("Smoke", active: false);
			Hold(1, 0, 0.6f);
			Assert.True(prop.Effect.activeSelf);
			Assert.True(prop.rigidbody.velocity.x > 5);
			Assert.Contains(cat.barrelSound, level.cat.GetComponent<AudioSource>().oneShots);
			Assert.Equal("10", level.score.text);
			Run(3.1f);
			// Three seconds later the effect is hidden only for a reused prop; otherwise it stays
			// on.
			Assert.Equal(!reused, prop.Effect.activeSelf);
		}
	}

	[Fact]
	public void CameraStartsInPlaceThenOrbitsAtTheZoomDistanceAndIsPulledInByWalls()
	{
		Level level = new Level();
		Host.Step(0.1f);
		// Before play starts the camera sits at (0, 5, -10).
		Assert.Equal(new Vector3(0, 5, -10), level.cameraObj.transform.position);
		level.cameraObj.GetComponent<MouseOrbit>().minDistance = 3;
		level.dog.transform.position = new Vector3(0, 0, -200);
		Run(1);
		Level.Touch(400, 240, TouchPhase.Ended);
		Run(2);
		// After start the orbit holds about 7.5 units from the cat at a 5 degree pitch, with both
		// checks rounded to one decimal place.
		Assert.Equal(7.5f, Vector3.Distance(level.cameraObj.transform.position, level.cat.transform.position), 1);
		Assert.Equal(5, level.cameraObj.transform.eulerAngles.x, 1);
		Finger(1, 640, 144, TouchPhase.Began);
		Host.Step(0.1f);
		// Finger 1 drags 25 pixels on the right side of the screen, and the expected yaw is 2.5
		// degrees.
		Finger(1, 665, 144, TouchPhase.Moved);
		Host.Step(0.1f);
		Assert.Equal(2.5f, level.cameraObj.transform.eulerAngles.y, 1);
		// A 4 by 4 wall behind the cat at z -5 must pull the camera in to under 5 units.
		Level.Make("House", new Vector3(0, 0, -5), "imoveObj").AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		Run(2);
		Assert.True(Vector3.Distance(level.cameraObj.transform.position, level.cat.transform.position) < 5);
	}

	[Fact]
	public void FollowAndDialogueCamerasEaseToTheirShots()
	{
		Transform target = Make("target").transform;
		target.rotation = Quaternion.Euler(0, 90, 0);
		FollowTarget follow = Add<FollowTarget>();
		// `target` is a private inspector field, so it is set by reflection.
		Set(follow, "target", target);
		DialogueCamera dialogue = Add<DialogueCamera>();
		dialogue.camPos = new Vector3(0, 10, 0);
		dialogue.camRot = Quaternion.Euler(90, 0, 0);
		dialogue.initRot = Quaternion.identity;
		// Within 4 s the dialogue camera must reach `camPos` with a 90 degree pitch; 2 s after it
		// is switched off it is back at the origin.
		dialogue.activateDlgCam(true);
		Run(4);
		AssertNear(new Vector3(-3, 1, -3), follow.transform.position);
		AssertNear(dialogue.camPos, dialogue.transform.position);
		Assert.Equal(90, dialogue.transform.eulerAngles.x, 0);
		dialogue.activateDlgCam(false);
		Run(2);
		AssertNear(Vector3.zero, dialogue.transform.position);
	}

	[Fact]
	public void DogChasesPushesWrecksAndCatchesTheCat()
	{
		Level level = new Level();
		// A crate and a fence stand on the line along z and start out kinematic.
		GameObject prop = Prop("Crate", new Vector3(0, 0, -5), "phObj");
		GameObject fence = Prop("Fence", new Vector3(0, 0, -10), "Fence", true);
		fence.AddComponent<PhysicsGroup>();
		Run(1.1f);
		Level.Touch(400, 240, TouchPhase.Ended);
		Run(0.3f);
		HoldUntil(() => level.caughtUI.activeSelf);
		// The crate must be flying along +z, and both it and the fence (which carries
		// `PhysicsGroup`) must no longer be kinematic.
		Assert.True(prop.rigidbody.velocity.z > 5);
		Assert.False(prop.rigidbody.isKinematic || fence.rigidbody.isKinematic);
		Assert.True(level.caughtUI.activeSelf);
		// A catch hides the fish and joystick UI, stops the dog's agent, the music and the cat
		// controller, plays the dog's success animation and the cat's failure sound, and stores a
		// high score of 2100.
		Assert.False(level.fishUI.activeSelf || level.joysticks.activeSelf || level.dog.GetComponent<NavMeshAgent>().enabled);
		Assert.False(level.music.GetComponent<AudioSource>().isPlaying || level.cat.GetComponent<ThirdPersonController>().enabled);
		Assert.True(level.dog.GetComponent<Animation>().IsPlaying("Success Dog"));
		Assert.Contains(level.cat.GetComponent<ThirdPersonController>().failureSound, level.cat.GetComponent<AudioSource>().oneShots);
		Assert.Equal(2100, PlayerPrefs.GetInt("HighScore"));
		Run(3);
		Assert.True(level.cat.GetComponent<Animation>().IsPlaying("Failure Cat"));
		// Three seconds later the cat plays its failure animation and stands at the dog's z.
		Assert.Equal(level.dog.transform.position.z, level.cat.transform.position.z, 3);
	}

	[Fact]
	public void DogSpeedFollowsTheDifficultyAndComesBackToItAfterARabbitOrAnOwl()
	{
		// Entry i is the expected agent speed for `diffLevel` i; levels 0 and 5 give 0.
		float[] speeds = { 0, 10, 12, 14.5f, 16, 0 };
		for (int lvl = 0; lvl < speeds.Length; lvl++)
		{
			Host.Reset();
			Level level = new Level();
			PlayerPrefs.SetInt("diffLevel", lvl);
			Host.Step(0.1f);
			Assert.Equal(speeds[lvl], level.dog.GetComponent<NavMeshAgent>().speed);
		}
		Host.Reset();
		NavMeshAgent dog = Play(-200).dog.GetComponent<NavMeshAgent>();
		// A rabbit on the dog's spot sets its speed to 24, and an owl sets it to 1. Three seconds
		// after each, the speed is back at 12.
		Prop("Rabbit", dog.transform.position, "Untagged", true).AddComponent<RabbitMove>().maxMoveTime = 5;
		Host.Step(0.1f);
		Assert.Equal(24, dog.speed);
		Run(3);
		Assert.Equal(12, dog.speed);
		Prop("Owl", dog.transform.position, "Untagged", true).AddComponent<OwlScr>();
		Host.Step(0.1f);
		Assert.Equal(1, dog.speed);
		Run(3);
		Assert.Equal(12, dog.speed);
	}

	[Fact]
	public void ScoreIsMultipliedShownOnAFreeLabelAndKeptOnlyWhenBeaten()
	{
		CatScore score = new Level().cat.GetComponent<CatScore>();
		// `diffLevel` 3 makes points count three times: 10 gives +30 and 5 gives +15, 45 in all.
		// `Random.seed` fixes which free label shows each gain.
		PlayerPrefs.SetInt("diffLevel", 3);
		PlayerPrefs.SetInt("HighScore", 100);
		Host.Step(0.1f);
		Random.seed = 0;
		score.addScore(10);
		score.addScore(5);
		Assert.Equal("45", score.scorelab.text);
		Assert.Equal("+30", score.scLabs[1].GetComponent<UILabel>().text);
		Assert.Equal("+15", score.scLabs[0].GetComponent<UILabel>().text);
		score.addFish();
		Assert.Equal(1, PlayerPrefs.GetInt("fishBones"));
		// A total of 45 does not beat the stored 100, so nothing is saved. Another 20 adds 60, and
		// the total of 105 is kept.
		score.saveScore();
		Assert.Equal(100, PlayerPrefs.GetInt("HighScore"));
		score.addScore(20);
		score.saveScore();
		Assert.Equal(105, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void CatBreaksAGroupWithTheSoundOfItsName()
	{
		foreach (string name in new[] { "Barrels", "Tires10", "Straw" })
		{
			Host.Reset();
			Level level = Play();
			// Renaming the group must choose the matching clip, which the test checks through the
			// name of the first one-shot sound.
			level.barrels.name = name;
			DemolishTown cat = level.cat.GetComponent<DemolishTown>();
			cat.barrelSound = new AudioClip { name = "Barrels" };
			cat.tireSound = new AudioClip { name = "Tires10" };
			cat.vegetetionSound = new AudioClip { name = "Straw" };
			Hold(0, 1, 0.9f);
			Assert.Equal("100", level.score.text);
			Assert.Equal(name, level.cat.GetComponent<AudioSource>().oneShots[0].name);
			Assert.True(level.cat.GetComponent<ThirdPersonController>().isRolling);
			// Each body in the group must fly along +z, and the cat's roll ends within 0.5 s.
			Assert.All(level.barrels.GetComponentsInChildren<Rigidbody>(), b => Assert.True(b.velocity.z > 0));
			Run(0.5f);
			Assert.False(level.cat.GetComponent<ThirdPersonController>().isRolling);
		}
		FenceScr fence = Prop("Fence", new Vector3(0, 0, 5), "Fence").AddComponent<FenceScr>();
		Host.Step(0.1f);
		// A hit from the origin sends the fence along +z and switches its collider off.
		fence.wasHit(Vector3.zero);
		Assert.True(fence.rigidbody.velocity.z > 5 && !fence.collider.enabled);
	}

	[Fact]
	public void HydrantAndKickedObjectFlyThenGo()
	{
		Level level = Play(-200);
		GameObject hydrant = Prop("Hydrant", new Vector3(0, 0, 2), "Untagged", true);
		HydrantScr spray = hydrant.AddComponent<HydrantScr>();
		spray.waterEffect = Make("Water", active: false);
		GameObject box = Prop("Box", new Vector3(5, 0, 5), "Untagged");
		getPushed kicked = box.AddComponent<getPushed>();
		kicked.tps = level.cat.GetComponent<ThirdPersonController>();
		kicked.inCol = box.collider;
		kicked.kickSound = Make("Kick");
		kicked.pushForce = new Vector3(0, 0, 100);
		GameObject zone = Prop("KickZone", new Vector3(2, 0, 0), "Untagged", true);
		// The kick zone is 10 units long in z, so a run to the right along x crosses it.
		zone.AddComponent<PushKickObj>().pushScr = kicked;
		((BoxCollider)zone.collider).size = new Vector3(1, 1, 10);
		HoldUntil(() => spray.waterEffect.activeSelf);
		// The hydrant is a trigger at z 2. Running into it turns the water on, launches it upward
		// and scores 20, and the hydrant is destroyed within 1.1 s. `Assert.False(hydrant)` relies
		// on Unity treating a destroyed object as false.
		Assert.True(hydrant.rigidbody.velocity.y > 0);
		Assert.Equal("20", level.score.text);
		Run(1.1f);
		Assert.False(hydrant);
		HoldUntil(() => kicked.tps.hasGravity, 1, 0);
		Assert.True(level.cat.GetComponent<Animation>().IsPlaying("airkick"));
		// At first the box stays kinematic with its collider on. About 0.3 s later it is freed and
		// flies along +z, and a clone of the kick object is spawned.
		Assert.True(box.collider.enabled && box.rigidbody.isKinematic);
		Run(0.3f);
		Assert.False(box.collider.enabled || box.rigidbody.isKinematic);
		Assert.True(box.rigidbody.velocity.z > 0);
		Assert.NotNull(GameObject.Find("Kick(Clone)"));
		Run(0.5f);
		Assert.False(kicked.tps.hasGravity);
		Run(4.9f);
		// The box is still there after another 4.9 s and gone 0.2 s after that.
		Assert.True(box);
		Run(0.2f);
		Assert.False(box);
	}

	[Fact]
	public void FishBonePickedShowsTheNextOne()
	{
		Level level = Play(-200);
		AudioSource music = level.music.GetComponent<AudioSource>();
		HoldUntil(() => level.fishUI.activeSelf);
		// Picking a bone shows bone 0 but not bone 1, counts one bone and brings the score to
		// 2100.
		Assert.False(level.fishbones[1].activeSelf);
		Assert.True(level.fishbones[0].activeSelf && level.fishUI.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("fishBones"));
		Assert.Equal("2100", level.score.text);
		// The music stops when the bone is picked and resumes within 0.5 s. The cat's line
		// renderer then points at the shown bone.
		Assert.False(music.isPlaying);
		Run(0.5f);
		Assert.True(music.isPlaying);
		Assert.Equal(level.fishbones[0].transform.position, level.cat.GetComponent<LineRenderer>().GetPosition(1));
		// The fish UI is still up after 4.8 s more and gone after a further 0.3 s.
		Run(4.8f);
		Assert.True(level.fishUI.activeSelf);
		Run(0.3f);
		Assert.False(level.fishUI.activeSelf);
	}

	[Fact]
	public void FishSpawnNeverGivesTheSameBoneTwiceInARow()
	{
		FishSpawn spawn = Add<FishSpawn>();
		spawn.fishbones = new[] { Make(active: false), Make(active: false), Make(active: false) };
		spawn.lrSCR = Add<LineRendererControl>();
		// The choice is random, so 30 draws give many chances to catch a repeat.
		for (int i = 0; i < 30; i++)
		{
			Transform last = spawn.lrSCR.fishbone;
			spawn.giveNew();
			Assert.NotEqual(last, spawn.lrSCR.fishbone);
		}
	}

	[Fact]
	public void OwlSlowsTheCatFliesOffAndComesBack()
	{
		Level level = Play();
		GameObject owl = Prop("Owl", new Vector3(0, 0, 2), "Untagged", true);
		OwlScr scr = owl.AddComponent<OwlScr>();
		scr.respawnTime = 2;
		Hold(0, 1, 0.6f);
		// Hitting the owl slows the cat to 1, scores 120, launches the owl with its sound playing
		// and makes its collider solid.
		Assert.Equal(1, level.cat.GetComponent<ThirdPersonController>().runSpeed);
		Assert.Equal("120", level.score.text);
		Assert.True(owl.rigidbody.velocity.z > 5 && owl.GetComponent<AudioSource>().isPlaying);
		Assert.False(owl.collider.isTrigger);
		Assert.True(owl.animation.IsPlaying("Fall Owl"));
		// The cat is moved away from the owl's spot before the 2 s respawn. The owl must then
		// return to z 2 as a kinematic trigger playing its idle animation.
		level.cat.transform.position = new Vector3(0, 0, -5);
		Run(2);
		Assert.Equal(new Vector3(0, 0, 2), owl.transform.position);
		Assert.True(owl.collider.isTrigger && owl.rigidbody.isKinematic);
		Assert.True(owl.animation.IsPlaying("Idle Owl"));
	}

	[Fact]
	public void RabbitAndTurtleFlyOffWhenTheCatHitsThem()
	{
		for (int kind = 0; kind < 2; kind++)
		{
			Host.Reset();
			Level level = Play();
			GameObject animal = Prop("Animal", new Vector3(0, 0, 2), "Untagged", true);
			if (kind == 0) animal.AddComponent<RabbitMove>().maxMoveTime = 5;
			else animal.AddComponent<TurtleMove>().maxMoveTime = 5;
			Hold(0, 1, 0.6f);
			// A rabbit scores 200 and boosts the cat to 12. A turtle scores 140 and leaves the
			// speed at the normal 6.
			Assert.Equal(kind == 0 ? "200" : "140", level.score.text);
			Assert.Equal(kind == 0 ? 12 : 6, level.cat.GetComponent<ThirdPersonController>().runSpeed);
			Assert.True(animal.rigidbody.velocity.z > 5 && !animal.collider.isTrigger);
			Assert.True(animal.animation.IsPlaying(kind == 0 ? "Punch" : "Fall Turtle"));
		}
	}

	[Fact]
	public void AnimalsTurnAwayFromObstaclesAndWalkOn()
	{
		for (int kind = 0; kind < 2; kind++)
		{
			Host.Reset();
			// The rock sits on layer 8, which is the layer named "BlockEnemyMove". The bush stays
			// on the default layer.
			Host.layers["BlockEnemyMove"] = 8;
			Level.Make("Rock", new Vector3(0, 0, 1.5f)).AddComponent<BoxCollider>().gameObject.layer = 8;
			Level.Make("Bush", new Vector3(5, 0, 1.5f)).AddComponent<BoxCollider>();
			Transform[] animals = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject go = Prop("Animal", new Vector3(5 * i, 0, 0), "Untagged", true);
				if (kind == 0) { RabbitMove r = go.AddComponent<RabbitMove>(); r.maxMoveTime = 5; r.walkSpeed = 1; }
				else { TurtleMove t = go.AddComponent<TurtleMove>(); t.maxMoveTime = 5; t.walkSpeed = 1; }
				animals[i] = go.transform;
			}
			Host.Step(0.1f);
			// Only the animal facing the rock turns away, with its forward z below -0.7; the one
			// facing the bush keeps going along +z. Both then walk on their new heading.
			Assert.True(animals[0].forward.z < -0.7f);
			Assert.True(animals[1].forward.z > 0.99f);
			Run(0.5f);
			Assert.True(animals[0].position.z < 0);
			Assert.True(animals[1].position.z > 0.5f);
		}
	}

	[Fact]
	public void AnimalShowsOnlyWhileTheCatIsInItsZoneAndResetsWhenHit()
	{
		TurtleMove turtle = Prop("Turtle", new Vector3(0, 0, 10), "Untagged", true).AddComponent<TurtleMove>();
		turtle.gameObject.SetActive(false);
		TurtleEnable zone = Add<TurtleEnable>();
		zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		zone.Turtle = turtle.gameObject;
		GameObject cat = Make("Cat", "Player");
		cat.AddComponent<BoxCollider>();
		Host.Step(0.1f);
		cat.transform.position = new Vector3(0, 0, 10);
		Host.Step(0.1f);
		Assert.True(turtle.gameObject.activeSelf);
		cat.transform.position = Vector3.zero;
		Host.Step(0.1f);
		Assert.False(turtle.gameObject.activeSelf);
		cat.transform.position = new Vector3(0, 0, 10);
		Host.Step(0.1f);
		// The hit turtle is displaced and made non-kinematic. Hiding it must clear `isHit`, put it
		// back at its start position and make it kinematic again.
		turtle.transform.position = new Vector3(3, 3, 13);
		turtle.isHit = true;
		turtle.rigidbody.isKinematic = false;
		cat.transform.position = Vector3.zero;
		Host.Step(0.1f);
		Assert.False(turtle.gameObject.activeSelf || turtle.isHit);
		Assert.Equal(new Vector3(0, 0, 10), turtle.transform.position);
		Assert.True(turtle.rigidbody.isKinematic);
	}

	[Fact]
	public void MusicZoneFadesOutThenSwitchesTrackAndBarksAndLinesPlay()
	{
		AudioSource music = Add<AudioSource>("music");
		music.volume = 0.0035f;
		ChangeMusic zone = Add<ChangeMusic>();
		zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		zone.BGMusicAud = music;
		zone.musicToPlay = new AudioClip();
		zone.autodestruct = true;
		Host.Step(0.1f);
		Make("Cat", "Player").AddComponent<BoxCollider>();
		// The cat enters the zone, and 0.5 s later the volume has faded below zero and the clip is
		// cleared.
		Run(0.5f);
		Assert.True(music.volume < 0);
		Assert.Null(music.clip);
		Host.Step(0.1f);
		// The next step plays the new clip at the starting volume of 0.0035, and the zone, marked
		// `autodestruct`, is destroyed.
		Assert.Equal(zone.musicToPlay, music.clip);
		Assert.True(music.isPlaying);
		Assert.Equal(0.0035f, music.volume);
		Assert.False(zone);

		RandomiseBark bark = Add<RandomiseBark>("dog");
		bark.gameObject.AddComponent<NavMeshAgent>();
		bark.gameObject.AddComponent<AudioSource>();
		// With both bounds at 1, a bark comes every second while the dog's agent is enabled and
		// none comes once it is disabled.
		bark.minTime = bark.maxTime = 1;
		Host.Step(0.1f);
		AudioSource barks = bark.GetComponent<AudioSource>();
		Assert.True(barks.isPlaying);
		barks.Stop();
		Run(1.1f);
		Assert.True(barks.isPlaying);
		barks.Stop();
		bark.GetComponent<NavMeshAgent>().enabled = false;
		Run(2);
		Assert.False(barks.isPlaying);

		SpeechObject speech = Add<SpeechObject>();
		speech.gameObject.AddComponent<AudioSource>();
		speech.playSoundLine(zone.musicToPlay);
		Assert.True(speech.audio.isPlaying);
		Assert.Equal(zone.musicToPlay, speech.audio.clip);
	}

	[Fact]
	public void CatEnteringShowsTheObjectWhenItsParentIsActive()
	{
		// The object is shown only when the parent is active, and a parent that is not active
		// leaves it hidden.
		foreach (bool parentActive in new[] { true, false })
		{
			Host.Reset();
			ActivateOnObject zone = Add<ActivateOnObject>();
			zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			zone.parentObj = Make(active: parentActive);
			zone.objectToEn = Make(active: false);
			Make("Cat", "Player").AddComponent<BoxCollider>();
			Host.Step(0.1f);
			Assert.Equal(parentActive, zone.objectToEn.activeSelf);
		}
	}
}
