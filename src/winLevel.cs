/*
 * Decides the level outcome. Start collects every object that carries one of the six color tags.
 * From 5 seconds on, CheckTowers runs every 2 seconds until either all of them are White, a win
 * that unlocks the level, or none are, a loss. Either outcome disables every tower's Fire
 * component, shows the matching panel and hides the pause and tutorial objects.
 */
using UnityEngine;
using System.Linq;

public class winLevel : MonoBehaviour {

	public GameObject winStuff;
	public GameObject loseStuff;
	public GameObject pauseStuff;
	public GameObject tutorialText;
	public GameObject[] allTowers;
	bool allWhite = false;
	bool noneWhite = false;
	public string level;
	// Use this for initialization
	void Start () {

		var white = GameObject.FindGameObjectsWithTag("White");
		var grey = GameObject.FindGameObjectsWithTag("Grey");
		var green = GameObject.FindGameObjectsWithTag("Green");
		var orange = GameObject.FindGameObjectsWithTag("Orange");
		var yellow = GameObject.FindGameObjectsWithTag("Yellow");
		var black = GameObject.FindGameObjectsWithTag("Black");
		// The list is built only once, so each check reads the current tag of the towers found at
		// start, and objects created later are never checked.
		allTowers = white.Concat (grey).Concat (green).Concat (orange).Concat (yellow).Concat (black).ToArray ();
		Invoke ("CheckTowers", 5f);
	}
	void CheckTowers() {
		noneWhite = true;
		allWhite = true;
		for (int i = 0; i < allTowers.Length; i++) {
			if (allTowers[i].tag == "White") {
				noneWhite = false;
			}
			else {
				allWhite = false;
			}
		}
		if (noneWhite) {
			for (int i = 0; i < allTowers.Length; i++) {
				allTowers[i].GetComponent<Fire>().enabled = false;
			}
			loseStuff.SetActive(true);
			pauseStuff.SetActive(false);
			if (tutorialText != null) {
				tutorialText.SetActive(false);
			}
		}
		if (allWhite) {
			for (int i = 0; i < allTowers.Length; i++) {
				allTowers[i].GetComponent<Fire>().enabled = false;
			}
			winStuff.SetActive(true);
			pauseStuff.SetActive(false);
			if (tutorialText != null) {
				tutorialText.SetActive(false);
			}
			UnlockLevel();
		}
		if (!noneWhite && !allWhite) {
			Invoke("CheckTowers", 2f);
		}
	}
	void UnlockLevel() {
		PlayerPrefs.SetInt (level, 1);
	}
}
