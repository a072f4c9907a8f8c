/*
 * Tests for the menu, pause, scene-loading, splash, settings and tween components. They poke each
 * component through Unity messages or direct calls, step the engine in fixed 1/60 s frames, and
 * assert on camera position, time scale, loaded scene name, prefs, alpha, texture offset and
 * scale. Each test gets the freshly reset engine and empty prefs that the Scene base class sets
 * up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// Creates a new GameObject that carries T from construction and returns that component, so a
	/// test can fill in its fields before any frame is stepped.
	/// </summary>
	static T Make<T>(string name = "object") where T : Component => new GameObject(name, typeof(T)).GetComponent<T>();

	/// <summary>
	/// Stepping one frame after the message lets changes that only appear after a step, such as the
	/// level-select load checked below, take effect before the caller asserts.
	/// </summary>
	static void Click(GameObject target, string message)
	{
		target.SendMessage(message);
		Engine.Step(1 / 60f);
	}

	/// <summary>
	/// The toggles show their state only through the main texture offset of the icon's material, so
	/// the toggle tests compare this value.
	/// </summary>
	static Vector2 Offset(GameObject icon) => icon.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");

	[Fact]
	public void DragPansTheCameraWithMomentumAndBouncesAtTheLimit()
	{
		Transform camera = Level.Camera().transform;
		// Dragging 400 px to the left, from x 600 to 200, over one second must carry the camera to
		// x 10, compared to one decimal place.
		Input.PressMouse(new Vector3(600, 300, 0));
		Frames(1);
		Input.mousePosition = new Vector3(200, 300, 0);
		Engine.Run(1);
		Assert.Equal(10, camera.position.x, 1);
		Input.ReleaseMouse(Input.mousePosition);
		Frames(1);
		// The position is sampled one frame after release, so the next second's change measures
		// only the coasting momentum, which must be 3 to 6 units.
		float released = camera.position.x;
		Engine.Run(1);
		Assert.InRange(camera.position.x - released, 3, 6);
		Input.PressMouse(new Vector3(600, 300, 0));
		Frames(1);
		// This 1000 px drag overshoots the limit. The camera holds at exactly x 20 while the mouse
		// is held, then after release eases back to between 18 and 19.5.
		Input.mousePosition = new Vector3(-400, 300, 0);
		Engine.Run(1);
		Assert.Equal(20, camera.position.x);
		Input.ReleaseMouse(Input.mousePosition);
		Engine.Run(2);
		Assert.InRange(camera.position.x, 18, 19.5f);
	}

	[Fact]
	public void NoPanStartsWhileTheCellHoldsThePointer()
	{
		Transform camera = Level.Camera().transform;
		// With onObject set, the same 400 px drag that moved the camera to x 10 above must leave
		// it at 0.
		camera.GetComponent<moveCamera>().onObject = true;
		Input.PressMouse(new Vector3(600, 300, 0));
		Frames(1);
		Input.mousePosition = new Vector3(200, 300, 0);
		Engine.Run(1);
		Assert.Equal(0, camera.position.x);
	}

	[Fact]
	public void PinchingRaisesOrLowersTheCameraWithinThirtyToFifty()
	{
		Transform camera = Level.Camera().transform;
		// Builds a touch at y 300 with a purely horizontal delta.
		Touch Finger(float x, float dx) => new Touch { position = new Vector2(x, 300), deltaPosition = new Vector2(dx, 0) };
		// The touches stay set across frames, so this 10 px inward pinch repeats. It lifts the
		// camera to 45 after one frame and stops at the 50 ceiling after three more.
		Input.touches = new[] { Finger(400, 0), Finger(600, -10) };
		Frames(1);
		Assert.Equal(45, camera.position.y);
		Frames(3);
		Assert.Equal(50, camera.position.y);
		// A 100 px spread drops the camera from 50 to the floor of 30 in one frame.
		Input.touches = new[] { Finger(400, 0), Finger(600, 100) };
		Frames(1);
		Assert.Equal(30, camera.position.y);
		// With no fingers down, the height is left where it was.
		Input.touches = new Touch[0];
		Frames(1);
		Assert.Equal(30, camera.position.y);
	}

	[Fact]
	public void LevelWaitsFrozenUntilTheStartPanelIsPressed()
	{
		var begin = Make<clickToBeginScript>("panel");
		begin.parentObject = begin.gameObject;
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Click(begin.gameObject, "OnMouseDown");
		Assert.Equal(1, Time.timeScale);
		// Unity's overloaded equality reports a destroyed component as null, so this checks that
		// the click removed the panel.
		Assert.True(begin == null);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt()
	{
		Click(Make<pause>().gameObject, "OnMouseDown");
		Assert.Equal(0, Time.timeScale);

		var menu = Make<pauseGame>("pause button");
		menu.pauseObjects = new GameObject("pause menu");
		menu.pauseObjects.SetActive(false);
		menu.textObject = new GameObject("tutorial");
		// The earlier click left time at 0, so time is reset to 1 here to prove that PauseGame
		// itself stops it.
		Time.timeScale = 1;
		menu.PauseGame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.pauseObjects.activeSelf);
		Assert.False(menu.textObject.activeSelf || menu.gameObject.activeSelf);

		var resume = Make<resumePlay>();
		(resume.pauseObjects, resume.canvas, resume.tutorialText) = (menu.pauseObjects, menu.gameObject, menu.textObject);
		// Given the same three objects, resuming undoes PauseGame: it restores time, shows the
		// button and tutorial again, and hides the menu.
		Click(resume.gameObject, "OnMouseUp");
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu.gameObject.activeSelf && menu.textObject.activeSelf);
		Assert.False(menu.pauseObjects.activeSelf);
	}

	[Fact]
	public void RestartReloadsTheLevelAndLoadOpensTheNamedOne()
	{
		// Loading level4 first gives the restart a known scene to reload.
		SceneManager.LoadScene("level4");
		var quick = Make<loadLevelQuick>();
		(quick.restart, quick.level) = (true, "menu1_20");
		Time.timeScale = 0;
		// Because restart is set, the named menu1_20 is ignored. The current level4 reloads, time
		// goes from 0 back to 1, and the component is gone afterwards.
		Click(quick.gameObject, "OnMouseUp");
		Assert.Equal(("level4", 1f), (Application.loadedLevelName, Time.timeScale));
		Assert.True(quick == null);

		quick = Make<loadLevelQuick>();
		quick.level = "menu1_20";
		Click(quick.gameObject, "OnMouseUp");
		Assert.Equal("menu1_20", Application.loadedLevelName);
	}

	[Fact]
	public void SplashFadesTheLogoInAndOutThenLoadsTheMainMenu()
	{
		// Timeline: alpha is still 0 at about 0.47 s, between 0.9 and 1 at about 1.97 s, and at
		// most 0.1 at about 3.42 s. The mainMenu load shows by about 3.62 s.
		var splash = Make<fadeIn>("splash");
		splash.slide_logo = Make<RawImage>("logo");
		Frames(1);
		Assert.Equal(0, splash.slide_logo.canvasRenderer.GetAlpha());
		// Make added only fadeIn, so this Image was supplied by the splash component itself.
		Assert.NotNull(splash.GetComponent<Image>());
		Engine.Run(0.45f);
		Assert.Equal(0, splash.slide_logo.canvasRenderer.GetAlpha());
		Engine.Run(1.5f);
		Assert.InRange(splash.slide_logo.canvasRenderer.GetAlpha(), 0.9f, 1);
		Engine.Run(1.45f);
		Assert.InRange(splash.slide_logo.canvasRenderer.GetAlpha(), 0, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LogoDissolvesInAtFrameThirtyAndOutAtFrameOneEighty()
	{
		var logo = new GameObject("logo", typeof(RawImage), typeof(dissolveIn)).GetComponent<RawImage>();
		// Alpha is 0 at frame 30, half at frame 105 (midway through a 150-frame fade-in), and full
		// at frame 180. It is back to half only 30 frames later, so the fade-out is quicker.
		Frames(30);
		Assert.Equal(0, logo.canvasRenderer.GetAlpha());
		Frames(75);
		Assert.Equal(0.5f, logo.canvasRenderer.GetAlpha(), 2);
		Frames(75);
		Assert.Equal(1, logo.canvasRenderer.GetAlpha(), 3);
		Frames(30);
		Assert.Equal(0.5f, logo.canvasRenderer.GetAlpha(), 2);
	}

	[Fact]
	public void SkipAndMenuButtonsLoadTheirScenes()
	{
		Make<skipButton>().skipIntro();
		Assert.Equal("mainMenu", Application.loadedLevelName);
		// Reloading splash keeps the earlier mainMenu load from satisfying the second check.
		SceneManager.LoadScene("splash");
		Click(Make<skipButton>().gameObject, "OnMouseUp");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		var button = Make<clickButton>();
		button.level = "settings";
		Click(button.gameObject, "OnMouseUp");
		Assert.Equal("settings", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectOpensOnlyAnUnlockedLevel()
	{
		var cell = Make<clickMe_level>();
		cell.level = "level2";
		// level2 has no pref yet, so even after a stepped frame nothing loads.
		Click(cell.gameObject, "OnMouseUp");
		Frames(1);
		Assert.Equal("", Application.loadedLevelName);
		PlayerPrefs.SetInt("level2", 1);
		// Once unlocked, the scene name changes only after a frame is stepped, not inside the
		// OnMouseUp handler.
		cell.gameObject.SendMessage("OnMouseUp");
		Assert.Equal("", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void WonLevelShowsAsAWhiteCell()
	{
		PlayerPrefs.SetInt("level5", 1);
		// Only level5 has its pref set, so the cell at x 5 stands for a level not yet won.
		GameObject won = Cell("Grey"), locked = Cell("Grey", 5);
		foreach (GameObject cell in new[] { won, locked })
		{
			cell.GetComponent<initiate>().menu = true;
			cell.AddComponent<initLevelSelectCell>().level = cell == won ? "level5" : "level6";
		}
		Frames(2);
		var s = won.GetComponent<strengthManager>();
		Assert.Equal(("White", 7, 0), (won.tag, s.white, s.grey));
		var cilia = won.GetComponent<ciliaManager>();
		// Assert.Same requires every cilium to use the very same white material instance, not
		// merely an equal one.
		Assert.All(cilia.ciliaList, c => Assert.Same(cilia.white, c.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material));
		Assert.InRange(won.GetComponent<material>().meshObj.GetComponent<Renderer>().material.GetFloat("_OutlineWidth"), 0.02f, 0.025f);
		Assert.Equal(("Grey", 7), (locked.tag, locked.GetComponent<strengthManager>().grey));
	}

	[Fact]
	public void FirstRunOpensLevelOneOnlyAndLaterRunsKeepTheLevels()
	{
		Make<levelPrefInit>();
		Frames(1);
		// A first run unlocks only level1 among the level keys and sets menu1_20 to 1.
		Assert.Equal((1, 0, 0, 1), (PlayerPrefs.GetInt("level1"), PlayerPrefs.GetInt("level2"), PlayerPrefs.GetInt("level20"), PlayerPrefs.GetInt("menu1_20")));
		PlayerPrefs.SetInt("level2", 1);
		PlayerPrefs.SetInt("menu1_20", 0);
		// A second run keeps level2 unlocked but sets menu1_20 back to 1.
		Make<levelPrefInit>();
		Frames(1);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("level2"), PlayerPrefs.GetInt("menu1_20")));
	}

	[Fact]
	public void OneMusicObjectSurvivesLoadsAndASecondDestroysItself()
	{
		var music = Make<gameMusic>("music");
		// Both prefs are already 1 right after creation, with no frame stepped.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sound")));
		SceneManager.LoadScene("mainMenu");
		Assert.False(music == null);
		PlayerPrefs.SetInt("sound", 0);
		// The duplicate destroys itself within a frame, leaves Instance on the first object, and
		// does not reset the sound pref back to 1.
		var second = Make<gameMusic>("music");
		Frames(1);
		Assert.True(second == null);
		Assert.Same(music, gameMusic.Instance);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void MusicToggleFlipsThePrefTheMusicAndTheIcon()
	{
		AudioSource track = Make<gameMusic>("music").gameObject.AddComponent<AudioSource>();
		track.Play();
		var toggle = Make<musicSetting>();
		toggle.musicIcon = new GameObject("icon", typeof(Renderer));
		Frames(1);
		Assert.Equal(new Vector2(0, 0.375f), Offset(toggle.musicIcon));
		Click(toggle.gameObject, "OnMouseUp");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(track.isPlaying);
		Assert.Equal(new Vector2(0.0625f, 0.375f), Offset(toggle.musicIcon));
		// With the key deleted, the toggle reads music as off and flips it to 1.
		PlayerPrefs.DeleteAll();
		Click(toggle.gameObject, "OnMouseUp");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(track.isPlaying);
		Assert.Equal(new Vector2(0, 0.375f), Offset(toggle.musicIcon));
	}

	[Fact]
	public void SoundToggleFlipsThePrefThatFireCollisionAndBoostRead()
	{
		var toggle = Make<soundSetting>();
		toggle.soundIcon = new GameObject("icon", typeof(Renderer));
		GameObject cell = Cell("Grey");
		// A fire rate of 0.1 overrides the 1000 that Cell sets, so the cell fires during each
		// one-second run.
		cell.GetComponent<Fire>().fireRate = 0.1f;
		Frames(1);
		Assert.Equal(new Vector2(0.813f, 0.4375f), Offset(toggle.soundIcon));
		// At 6 units/s from x -3, the shot reaches the cell at the origin in 0.5 s, well within
		// the run.
		GameObject shot = Shoot("White", new Vector3(-3, 0, 0), Vector3.zero);
		cell.GetComponent<boostCell>().BoostCell();
		Engine.Run(1);
		Assert.False(cell.GetComponent<AudioSource>().isPlaying || shot.GetComponent<AudioSource>().isPlaying);
		Assert.False(cell.GetComponent<boostCell>().soundObj.GetComponent<AudioSource>().isPlaying);

		Click(toggle.gameObject, "OnMouseUp");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(new Vector2(0.75f, 0.4375f), Offset(toggle.soundIcon));
		shot = Shoot("White", new Vector3(-3, 0, 0), Vector3.zero);
		cell.GetComponent<boostCell>().BoostCell();
		Engine.Run(1);
		Assert.True(shot.GetComponent<AudioSource>().isPlaying);
		Assert.InRange(shot.GetComponent<AudioSource>().pitch, 0.6f, 0.98f);
		Assert.InRange(cell.GetComponent<AudioSource>().pitch, 0.5f, 0.88f);
		Assert.True(cell.GetComponent<boostCell>().soundObj.GetComponent<AudioSource>().isPlaying);
		Click(toggle.gameObject, "OnMouseUp");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void PressGrowsTheObjectAndLeavingShrinksItBack()
	{
		GameObject button = Make<movementTest>().gameObject;
		button.SendMessage("OnMouseDown");
		// If 9 frames are 0.6 of the growth, the growth lasts 15 frames, a quarter second.
		Frames(9);
		// At 0.6 of its time an ease out cubic is 0.936 of the way.
		Assert.Equal(1 + 0.7f * 0.936f, button.transform.localScale.x, 3);
		// Seven more frames make 16, past the 15-frame end, so the scale rests at 1 + 0.7.
		Frames(7);
		Assert.Equal(1.7f, button.transform.localScale.x, 3);
		button.SendMessage("OnMouseExit");
		// Leaving returns the scale to 1 within the same 16 frames.
		Frames(16);
		Assert.Equal(1, button.transform.localScale.x, 3);
	}

	[Fact]
	public void StartTweenGrowsTheObjectWithABounceAtTheEnd()
	{
		var tween = Make<tweenTest>();
		tween.obj = new GameObject("logo");
		Frames(1);
		// After the first frame, the scale is about 1.7 at 1.82 s, dips to between 1.4 and 1.6 at
		// 2.72 s, and settles at 1.7 to three decimals by 5.02 s.
		Engine.Run(1.82f);
		Assert.Equal(1.7f, tween.obj.transform.localScale.x, 1);
		Engine.Run(0.9f);
		Assert.InRange(tween.obj.transform.localScale.x, 1.4f, 1.6f);
		Engine.Run(2.3f);
		Assert.Equal(1.7f, tween.obj.transform.localScale.x, 3);
	}
}
