/*
 * Exercises the menu, pause, music, intro, ad and UI-effect scripts in the simulated player loop,
 * as xUnit facts on the Scene base. Each fact builds its objects with Make and Add, wires the
 * script's fields, then advances time with Host.Step or Run and drives input with Key, Level.Touch
 * or an OnClick message. Results are read from PlayerPrefs, active flags, Time.timeScale, tween
 * alphas and Application.loadedLevelName. Helpers such as Title, LevelButton, Secret and
 * MusicButton build a shared setup and step once before the fact acts, and facts that repeat a
 * setup call Host.Reset before each repeat.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// OnClick goes through SendMessage, so it reaches the scripts only while the object is active
	/// in the hierarchy; a click on an object under an inactive parent does nothing.
	/// </summary>
	static void Click(Component c) { c.SendMessage("OnClick"); }

	/// <summary>
	/// Assumes the object has a TweenAlpha, as Faded adds; without one this throws.
	/// </summary>
	static float Alpha(GameObject go) { return go.GetComponent<TweenAlpha>().alpha; }

	/// <summary>
	/// The tween starts at alpha 0, so later reads show how far a fade-in has got.
	/// </summary>
	static GameObject Faded(string name = "faded")
	{
		GameObject go = Make(name);
		go.AddComponent<TweenAlpha>().alpha = 0;
		return go;
	}

	[Fact]
	public void MainMenuShowsScoresAndPlaysTheIntroOnceAfterTheDelay()
	{
		// The saved score and fish count must reach the labels after one frame: 300 gives "High
		// Score:300" and 4 gives "4".
		PlayerPrefs.SetInt("HighScore", 300);
		PlayerPrefs.SetInt("fishBones", 4);
		initCat menu = Add<initCat>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.mMenu = true;
		menu.highScrLab = Add<UILabel>();
		menu.fishScrLab = Add<UILabel>();
		menu.targLab = Add<UILabel>();
		menu.catMenu = Add<Animation>();
		menu.dogMenu = Add<Animation>();
		menu.menuPart = Make(active: false);
		menu.difficultyUi = Make(active: false);
		Host.Step(0.1f);
		Assert.Equal("High Score:300", menu.highScrLab.text);
		Assert.Equal("4", menu.fishScrLab.text);
		// This first touch comes only 0.1 s in, before the delay, so 0.4 s later the target label
		// must still be showing.
		Level.Touch(1, 1, TouchPhase.Ended);
		Run(0.4f);
		Assert.True(menu.targLab.gameObject.activeSelf);
		// A touch about 0.5 s in is accepted: the label hides, both animations and the audio play,
		// and the menu and difficulty panels open.
		Level.Touch(1, 1, TouchPhase.Ended);
		Host.Step(0.1f);
		Assert.False(menu.targLab.gameObject.activeSelf);
		Assert.True(menu.catMenu.IsPlaying("Success Cat") && menu.dogMenu.IsPlaying("Success Dog"));
		Assert.True(menu.GetComponent<AudioSource>().isPlaying && menu.menuPart.activeSelf && menu.difficultyUi.activeSelf);
		// With the menu hidden again, a third touch must not replay the intro, so the panel stays
		// hidden.
		menu.menuPart.SetActive(false);
		Level.Touch(1, 1, TouchPhase.Ended);
		Host.Step(0.1f);
		Assert.False(menu.menuPart.activeSelf);
	}

	/// <summary>
	/// The targets sit at (0,100,0) and (50,0,0) so the scroller and portrait positions can be
	/// checked against them; the quit dialog starts hidden.
	/// </summary>
	MenuScreen Title()
	{
		MenuScreen title = Faded("title").AddComponent<MenuScreen>();
		title.pressAnyBtn = Make();
		title.lvlScroller = Make();
		title.scrollTarget = Level.Make("target", new Vector3(0, 100, 0)).transform;
		title.zachPort = Make();
		title.zachTarget = Level.Make("zachTarget", new Vector3(50, 0, 0)).transform;
		title.shadeTexture = Faded();
		title.firstSelection = Make();
		title.quitGameUI = Make(active: false);
		Host.Step(0.1f);
		return title;
	}

	[Fact]
	public void TitleScreenOpensTheLevelScrollerOnAKey()
	{
		MenuScreen title = Title();
		Assert.False(title.lvlScroller.activeSelf || title.zachPort.activeSelf);
		// 0.1 s of setup plus 0.9 s puts the title at half alpha, compared to two decimals.
		Run(0.9f);
		Assert.Equal(0.5f, Alpha(title.gameObject), 2);
		Key("a");
		Assert.False(title.pressAnyBtn.activeSelf);
		Assert.True(title.lvlScroller.activeSelf && title.zachPort.activeSelf);
		// The first selection is not yet made 0.3 s after the key but is made by 0.7 s.
		Run(0.3f);
		Assert.Null(UICamera.selectedObject);
		Run(0.4f);
		Assert.Equal(title.firstSelection, UICamera.selectedObject);
		Assert.Equal(new Vector3(0, 100, 0), title.lvlScroller.transform.localPosition);
		Assert.Equal(new Vector3(50, 0, 0), title.zachPort.transform.localPosition);
		Assert.Equal(1f, Alpha(title.shadeTexture));
	}

	[Fact]
	public void TitleScreenIgnoresEscapeAndKeysUnderTheQuitDialog()
	{
		MenuScreen title = Title();
		// Escape must not open the scroller, and while the quit dialog is shown a key press is
		// ignored as well.
		Key("escape");
		title.quitGameUI.SetActive(true);
		Key("a");
		Assert.True(title.pressAnyBtn.activeSelf);
		Assert.False(title.lvlScroller.activeSelf);
	}

	[Fact]
	public void DifficultySavesAndShowsTheLevelChoiceUnlessPaused()
	{
		GameObject panel = Make("panel");
		setDifficulty hard = Add<setDifficulty>();
		// Parenting under the panel lets the fact check that a click hides the button's parent.
		hard.transform.parent = panel.transform;
		hard.diffId = 3;
		hard.LevelUI = Make(active: false);
		Host.Step(0.1f);
		// At time scale 0 the click must neither save nor show the level choice.
		Time.timeScale = 0;
		Click(hard);
		Assert.False(PlayerPrefs.HasKey("diffLevel") || hard.LevelUI.activeSelf);
		Time.timeScale = 1;
		Click(hard);
		Assert.Equal(3, PlayerPrefs.GetInt("diffLevel"));
		Assert.True(hard.LevelUI.activeSelf);
		Assert.False(panel.activeSelf);
	}

	static pauseUI Pause()
	{
		pauseUI pause = Add<pauseUI>();
		pause.pauseScreen = Make(active: false);
		return pause;
	}

	/// <summary>
	/// The key serves as the object name, the saved unlock key and the scene prefix, so "lvl2"
	/// loads "lvl2-0".
	/// </summary>
	static GameObject LevelButton(string key, out gotoScene go)
	{
		GameObject button = Make(key);
		unlockLevel unlock = button.AddComponent<unlockLevel>();
		unlock.buttonLevel = key;
		unlock.openSpriteName = "open";
		unlock.sprite = Add<UISprite>();
		unlock.lvlLab = Make(active: false);
		go = button.AddComponent<gotoScene>();
		go.sceneToLoad = key + "-0";
		go.loadingLabel = Make();
		return button;
	}

	[Fact]
	public void UnlockedLevelButtonLiftsThePauseAndLoadsItsScene()
	{
		// Saving 1 under the button's key unlocks it, so start-up shows the open sprite and the
		// level label.
		PlayerPrefs.SetInt("lvl2", 1);
		gotoScene go;
		GameObject button = LevelButton("lvl2", out go);
		go.pauseScr = Pause();
		Host.Step(0.1f);
		Assert.Equal("open", button.GetComponent<unlockLevel>().sprite.spriteName);
		Assert.True(button.GetComponent<unlockLevel>().lvlLab.activeSelf);
		Assert.False(go.loadingLabel.activeSelf);
		// The click must lift the pause, bringing the time scale back to 1, as well as load the
		// scene.
		go.pauseScr.screenPause(true);
		Click(go);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(go.loadingLabel.activeSelf);
		Assert.Equal("lvl2-0", Application.loadedLevelName);
	}

	[Fact]
	public void WarningPromptHandsItsSceneToTheConfirmButton()
	{
		PlayerPrefs.SetInt("lvl5", 1);
		gotoScene go;
		warningPrompt warn = LevelButton("lvl5", out go).AddComponent<warningPrompt>();
		warn.warningUI = Make(active: false);
		warn.gotoSceneScr = Add<gotoScene>("yes");
		warn.sceneToLoad = "lvl5-0";
		Host.Step(0.1f);
		// Before the prompt has been opened, the confirm button loads nothing.
		Click(warn.gotoSceneScr);
		Assert.Equal("", Application.loadedLevelName);
		// Opening the prompt shows the warning and hands over the scene, so the next confirm loads
		// lvl5-0.
		warn.SendMessage("OnClick");
		Assert.True(warn.warningUI.activeSelf);
		Click(warn.gotoSceneScr);
		Assert.Equal("lvl5-0", Application.loadedLevelName);
	}

	/// <summary>
	/// Saves each value under candy0, candy1 and so on, and adds a candy9 that is never saved;
	/// total is the count the secret level asks for.
	/// </summary>
	static secretLevelUnlock Secret(int total, params int[] candies)
	{
		gotoScene go;
		secretLevelUnlock secret = LevelButton("secret", out go).AddComponent<secretLevelUnlock>();
		secret.totalCandies = total;
		secret.openSpriteName = "open";
		secret.sprite = Add<UISprite>();
		secret.lvlLab = Make(active: false);
		for (int i = 0; i < candies.Length; i++)
		{
			PlayerPrefs.SetInt("candy" + i, candies[i]);
			secrCandyMenu candy = Add<secrCandyMenu>("candy" + i);
			candy.SecCandyId = "candy" + i;
			candy.secUnlockScr = secret;
		}
		secrCandyMenu unsaved = Add<secrCandyMenu>();
		unsaved.SecCandyId = "candy9";
		unsaved.secUnlockScr = secret;
		Run(0.2f);
		return secret;
	}

	[Fact]
	public void SavedCandiesUnlockTheSecretLevel()
	{
		// Two saved candies meet a total of 2 even though one is saved as 0; only candy0, saved as
		// 1, gets a white TweenColor.
		secretLevelUnlock secret = Secret(2, 1, 0);
		Assert.Equal(Color.white.g, GameObject.Find("candy0").GetComponent<TweenColor>().color.g);
		Assert.Null(GameObject.Find("candy1").GetComponent<TweenColor>());
		Assert.Equal("open", secret.sprite.spriteName);
		secret.SendMessage("OnClick");
		Assert.Equal("secret-0", Application.loadedLevelName);
	}

	[Fact]
	public void LockedLevelsWarningsAndSecretsDoNothing()
	{
		gotoScene go;
		warningPrompt warn = LevelButton("lvl3", out go).AddComponent<warningPrompt>();
		warn.warningUI = Make(active: false);
		Host.Step(0.1f);
		warn.SendMessage("OnClick");
		Assert.False(warn.warningUI.activeSelf || warn.GetComponent<unlockLevel>().lvlLab.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		// Against a total of 3, two saved candies leave the secret locked: no sprite name and no
		// load.
		Host.Reset();
		secretLevelUnlock secret = Secret(3, 1, 1);
		secret.SendMessage("OnClick");
		Assert.Null(secret.sprite.spriteName);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void PauseButtonTogglesAndRestoresTheStartTimeScale()
	{
		pauseUI pause = Pause();
		mobilePause button = Add<mobilePause>();
		button.pauseScr = pause;
		unPauseBtn resume = Add<unPauseBtn>();
		resume.pauseScr = pause;
		// The scale set before start-up, 0.5, is what unpausing restores, not 1.
		Time.timeScale = 0.5f;
		Host.Step(0.1f);
		UICamera.selectedObject = button.gameObject;
		Click(button);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.pauseScreen.activeSelf && pause.isPaused);
		// Pausing also clears the UI selection set just before the click.
		Assert.Null(UICamera.selectedObject);
		Click(button);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(pause.pauseScreen.activeSelf);
		// Pausing again and resuming with the separate button restores the same 0.5 and clears
		// isPaused.
		Click(button);
		Click(resume);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(pause.isPaused);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogOverThePause()
	{
		pauseUI pause = Pause();
		quitGame quit = Add<quitGame>();
		quit.quitGameUI = Make("quitUI");
		quit.pauseUIScr = pause;
		mobilePause button = Add<mobilePause>();
		button.pauseScr = pause;
		Host.Step(0.1f);
		Click(button);
		// Escape while paused swaps the pause screen for the quit dialog and blocks pausing,
		// leaving time stopped.
		Key("escape");
		Assert.True(quit.quitGameUI.activeSelf);
		Assert.False(pause.pauseScreen.activeSelf || pause.canPause);
		Assert.Equal(0f, Time.timeScale);
		// A pause click while the dialog is up leaves isPaused false; a second escape closes the
		// dialog, sets the scale to 1 and allows pausing again.
		Click(button);
		Assert.False(pause.isPaused);
		Key("escape");
		Assert.False(quit.quitGameUI.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pause.canPause);
		closePrompt close = Add<closePrompt>();
		close.transform.parent = quit.quitGameUI.transform;
		// The close button is a child of the dialog, so the dialog must be active again or the
		// click message would be dropped.
		quit.quitGameUI.SetActive(true);
		Click(close);
		Assert.False(quit.quitGameUI.activeSelf);
		Click(Add<exitGame>());
		Assert.True(Host.quitCalled);
	}

	static TurnOnOff MusicButton(out AudioSource music, bool inspectorOn = false)
	{
		music = Add<AudioSource>("music");
		// AsIsEnabled is set to inspectorOn; the second fact shows that it decides when the saved
		// value is neither 0 nor 1.
		music.gameObject.AddComponent<MusicStatus>().AsIsEnabled = inspectorOn;
		TurnOnOff button = Add<TurnOnOff>();
		button.thisAs = music;
		button.musicBtn = true;
		button.musicLab = Add<UILabel>();
		Host.Step(0.1f);
		return button;
	}

	[Fact]
	public void MusicButtonSwitchesAndSavesTheMusic()
	{
		// A saved 0 starts with the music off and the label offering "Music On"; each click flips
		// the source, its playback and the saved value.
		PlayerPrefs.SetInt("Music", 0);
		AudioSource music;
		TurnOnOff button = MusicButton(out music);
		Assert.False(music.enabled);
		Assert.Equal("Music On", button.musicLab.text);
		Click(button);
		Assert.True(music.enabled && music.isPlaying);
		Assert.Equal("Music Off", button.musicLab.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Click(button);
		Assert.False(music.enabled || music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void MusicIsOnWhenNeverSavedAndKeepsTheInspectorValueForAnOddOne()
	{
		AudioSource music;
		// A setting that was never saved counts as on.
		Assert.Equal("Music Off", MusicButton(out music).musicLab.text);
		Assert.True(music.enabled);
		Host.Reset();
		// A saved 5 is neither on nor off, so the inspector value decides: false here, true in the
		// next run.
		PlayerPrefs.SetInt("Music", 5);
		MusicButton(out music);
		Assert.False(music.enabled);
		Host.Reset();
		PlayerPrefs.SetInt("Music", 5);
		MusicButton(out music, true);
		Assert.True(music.enabled);
	}

	static introPages Intro()
	{
		// Two pages of 1 s each with 0.1 s fades; the setup step brings the clock to 0.1 s.
		introPages intro = Add<introPages>();
		intro.pages = new[] { Faded("page1"), Faded("page2") };
		intro.timeToStay = new[] { 1f, 1f };
		intro.alphaDuration = 0.1f;
		intro.loadingLabel = Make();
		Host.Step(0.1f);
		return intro;
	}

	[Fact]
	public void IntroPagesFadeByTheirTimesThenLoadTheFirstLevel()
	{
		introPages intro = Intro();
		Assert.False(intro.loadingLabel.activeSelf);
		// At 0.8 s the first page is fully shown; at 1.3 s the second has replaced it; by 2.3 s
		// both times are used up and lvl1-0 loads.
		Run(0.7f);
		Assert.Equal(1f, Alpha(intro.pages[0]));
		Assert.Equal(0f, Alpha(intro.pages[1]));
		Run(0.5f);
		Assert.Equal(0f, Alpha(intro.pages[0]));
		Assert.Equal(1f, Alpha(intro.pages[1]));
		Assert.Equal("", Application.loadedLevelName);
		Run(1f);
		Assert.True(intro.loadingLabel.activeSelf);
		Assert.Equal("lvl1-0", Application.loadedLevelName);
	}

	[Fact]
	public void ReturnOrSpaceSkipsTheIntro()
	{
		// Each key gets a fresh intro after Host.Reset, and one press jumps straight to loading.
		foreach (string key in new[] { "return", "space" })
		{
			Host.Reset();
			introPages intro = Intro();
			Key(key);
			Assert.True(intro.loadingLabel.activeSelf);
			Assert.Equal("lvl1-0", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TimedScenesLoadTheNextAfterTheirWaitAndNotWhilePaused()
	{
		// There is no setup step here: after 1.1 s the 1 s fade has finished but the 2 s wait has
		// not, and by 2.1 s the next stage loads.
		IntroScript intro = Faded().AddComponent<IntroScript>();
		intro.waitDuration = 2;
		intro.alphaDuration = 1;
		intro.nextStage = "menu";
		Run(1.1f);
		Assert.Equal(1f, Alpha(intro.gameObject));
		Assert.Equal("", Application.loadedLevelName);
		Run(1f);
		Assert.Equal("menu", Application.loadedLevelName);
		loadLevelTimed timed = Add<loadLevelTimed>();
		timed.levelToload = "credits";
		timed.time = 1;
		Host.Step(0.1f);
		// With time stopped, 2 s of frames must not reach the 1 s timer, so the load follows only
		// scaled time.
		Time.timeScale = 0;
		Run(2);
		Assert.Equal("menu", Application.loadedLevelName);
		Time.timeScale = 1;
		Run(1);
		Assert.Equal("credits", Application.loadedLevelName);
	}

	[Fact]
	public void RestartWaitsThenSavesTheZoomForTheNextScene()
	{
		RestartBtn restart = Add<RestartBtn>();
		restart.sceneToLoad = "lvl1-1";
		restart.loadingLabel = Make();
		restart.scrlScr = Add<UIScrollBar>();
		restart.scrlScr.scrollValue = 0.7f;
		restart.waitTime = 1;
		Host.Step(0.1f);
		// A key before waitTime has passed does nothing; after 1 s it loads and leaves 0.7 for
		// getZoom to put on the next scene's scroll bar.
		Key("a");
		Assert.Equal("", Application.loadedLevelName);
		Assert.False(restart.loadingLabel.activeSelf);
		Run(1);
		Key("a");
		Assert.Equal("lvl1-1", Application.loadedLevelName);
		Assert.True(restart.loadingLabel.activeSelf);
		UIScrollBar next = Add<UIScrollBar>();
		next.gameObject.AddComponent<getZoom>();
		Host.Step(0.1f);
		Assert.Equal(0.7f, next.scrollValue);
	}

	[Fact]
	public void AdUIShowsOnEveryFourthLoadUntilReset()
	{
		// Each pass adds a fresh AdCount, as a new load of the scene would; only the fourth pass
		// shows the ad UI instead of the normal UI.
		for (int load = 1; load <= 5; load++)
		{
			AdCount count = Add<AdCount>();
			count.normalUI = Make(active: false);
			count.adUI = Make(active: false);
			Host.Step(0.1f);
			Assert.Equal(load == 4, count.adUI.activeSelf);
			Assert.Equal(load != 4, count.normalUI.activeSelf);
		}
		// AdReset removes the count saved under "adt".
		Add<AdReset>();
		Host.Step(0.1f);
		Assert.False(PlayerPrefs.HasKey("adt"));
	}

	static AdCOlBtn AdButton(out AudioSource music)
	{
		// The source is named "MusicObject", and the facts read its playback after the click.
		music = Add<AudioSource>("MusicObject");
		AdCOlBtn button = Add<AdCOlBtn>();
		button.sceneToGo = "lvl2-0";
		button.loadingLabel = Make();
		button.adObj = Make();
		button.adObj.AddComponent<AdColMain>();
		Host.Step(0.1f);
		return button;
	}

	[Fact]
	public void AdButtonPlaysAVideoThenLoadsItsScene()
	{
		AudioSource music;
		AdCOlBtn button = AdButton(out music);
		Assert.False(button.loadingLabel.activeSelf);
		Click(button);
		Assert.True(button.loadingLabel.activeSelf);
		Assert.True(music.isPlaying);
		Assert.Equal("lvl2-0", Application.loadedLevelName);
	}

	[Fact]
	public void AdButtonWithNoVideoLoadsAtOnce()
	{
		AudioSource music;
		AdCOlBtn button = AdButton(out music);
		// An unknown zone has no video, so the click loads at once and the music is not played.
		button.adObj.GetComponent<AdColMain>().zoneID1 = "unknown";
		Click(button);
		Assert.False(music.isPlaying);
		Assert.Equal("lvl2-0", Application.loadedLevelName);
	}

	[Fact]
	public void LinkAndControlsButtons()
	{
		openURL link = Add<openURL>();
		link.urlToOpen = "https://example.org";
		showControls controls = Add<showControls>();
		controls.controlsSprite = Make(active: false);
		Click(link);
		// Opened links are read back from Host.openedURLs; the controls button toggles its sprite
		// on each click.
		Assert.Equal(new[] { "https://example.org" }, Host.openedURLs);
		Click(controls);
		Assert.True(controls.controlsSprite.activeSelf);
		Click(controls);
		Assert.False(controls.controlsSprite.activeSelf);
	}

	[Fact]
	public void UIEffectsFadeRiseSpringAndFit()
	{
		FadePrompt prompt = Faded().AddComponent<FadePrompt>();
		prompt.timeToStay = 1;
		prompt.fadeTime = 0.5f;
		CrTextScr credits = Add<CrTextScr>();
		credits.transform.position = new Vector3(0, 1.5f, 0);
		credits.Speed = 1;
		IncreaseAlpha alpha = Add<IncreaseAlpha>();
		alpha.gameObject.AddComponent<Renderer>();
		alpha.incrValue = 0.5f;
		ShowScoreLab pop = Faded().AddComponent<ShowScoreLab>();
		pop.gameObject.AddComponent<Animation>();
		pop.timeToStay = 1;
		pop.fadeTime = 0.5f;
		UIDraggablePanel panel = Add<UIDraggablePanel>();
		CenterObject item = Level.Make("item", new Vector3(3, 2, 0)).AddComponent<CenterObject>();
		item.transform.parent = panel.transform;
		item.dragPanel = panel;
		// One step applies IncreaseAlpha's 0.5; the half second after raises it to 1 and brings
		// the prompt fully in.
		Host.Step(0.1f);
		Assert.Equal(0.5f, alpha.GetComponent<Renderer>().material.color.a);
		pop.fadeIn();
		// Hovering the item makes the panel move until the item's world position is at the origin.
		item.SendMessage("OnHover", true);
		Assert.True(pop.isOn && pop.GetComponent<Animation>().IsPlaying("scorePop"));
		Run(0.5f);
		Assert.Equal(1f, Alpha(prompt.gameObject));
		Assert.Equal(1f, alpha.GetComponent<Renderer>().material.color.a);
		// At 1.7 s in total, the prompt has faded out, the score pop is off and the credits have
		// risen from 1.5 to between 1.8 and 1.9.
		Run(1.1f);
		Assert.Equal(0f, Alpha(prompt.gameObject));
		Assert.False(pop.isOn);
		Assert.InRange(credits.transform.position.y, 1.8f, 1.9f);
		Assert.Equal(Vector3.zero, item.transform.position);

		GameObject source = Make("source");
		source.AddComponent<Camera>().orthographic = true;
		// The corners at ±25/6 by ±2.5, at a depth of 5, must map to the middle half of the screen
		// each way, with a size of 0.5.
		UIViewport viewport = Make("viewport", "Untagged").AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		viewport.sourceCamera = source.GetComponent<Camera>();
		viewport.topLeft = Level.Make("tl", new Vector3(-25 / 6f, 2.5f, 5)).transform;
		viewport.bottomRight = Level.Make("br", new Vector3(25 / 6f, -2.5f, 5)).transform;
		Host.Step(0.1f);
		Assert.True(new Rect(0.25f, 0.25f, 0.5f, 0.5f) == viewport.camera.rect);
		Assert.Equal(0.5f, viewport.camera.orthographicSize, 3);
		// A tiled sprite reports the Tiled type without it being set.
		Assert.Equal(UISprite.Type.Tiled, Add<UITiledSprite>().type);
	}
}
