/*
 * On click, restores normal time, shows the game canvas and the optional tutorial text, and hides
 * the pause objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class resumePlay : MonoBehaviour {
	public GameObject pauseObjects;
	public GameObject canvas;
	public GameObject tutorialText;
	void OnMouseUp()
	{
		Time.timeScale = 1.0f;
		canvas.SetActive(true);
		if (tutorialText != null) {
			tutorialText.SetActive(true);
		}
		pauseObjects.SetActive (false);
	}
}
