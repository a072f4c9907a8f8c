/*
 * On click, loads the scene named by level, but only when its saved PlayerPrefs flag equals 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class clickMe_level : MonoBehaviour {
	public string level;
	void OnMouseUp()
	{
		if (PlayerPrefs.GetInt (level) == 1) {
			Invoke("ChangeLevel",0f);
		}
	}
	void ChangeLevel() {
		Application.LoadLevel (level);
	}
}
