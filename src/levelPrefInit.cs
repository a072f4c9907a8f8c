/*
 * Seeds the PlayerPrefs unlock flags at startup: on a first run it unlocks level1, mainMenu and
 * menu1_20, locks levels 2 to 20, and saves.
 */
using UnityEngine;

public class levelPrefInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// menu1_20 is unlocked on every start, even when the level flags already exist.
		PlayerPrefs.SetInt ("menu1_20", 1);
		// GetInt returns 0 for a missing key, so a fresh install creates the flags; level1 being 1
		// afterwards keeps later starts from resetting progress.
		if (PlayerPrefs.GetInt("level1") == 0)
		{
			CreateLevelPrefs();
		}
		
	}
	void CreateLevelPrefs()
	{
		PlayerPrefs.SetInt("level1", 1);
		PlayerPrefs.SetInt("level2", 0);
		PlayerPrefs.SetInt("level3", 0);
		PlayerPrefs.SetInt("level4", 0);
		PlayerPrefs.SetInt("level5", 0);
		PlayerPrefs.SetInt("level6", 0);
		PlayerPrefs.SetInt("level7", 0);
		PlayerPrefs.SetInt("level8", 0);
		PlayerPrefs.SetInt("level9", 0);
		PlayerPrefs.SetInt("level10", 0);
		PlayerPrefs.SetInt("level11", 0);
		PlayerPrefs.SetInt("level12", 0);
		PlayerPrefs.SetInt("level13", 0);
		PlayerPrefs.SetInt("level14", 0);
		PlayerPrefs.SetInt("level15", 0);
		PlayerPrefs.SetInt("level16", 0);
		PlayerPrefs.SetInt("level17", 0);
		PlayerPrefs.SetInt("level18", 0);
		PlayerPrefs.SetInt("level19", 0);
		PlayerPrefs.SetInt("level20", 0);
		PlayerPrefs.SetInt ("mainMenu",1);
		PlayerPrefs.SetInt ("menu1_20", 1);
		PlayerPrefs.Save();
	}
}
