/*
 * On click, restores normal time, then reloads the current scene when restart is set or otherwise
 * loads the scene named by level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadLevelQuick : MonoBehaviour {
	public string level;
	public bool restart;
	void OnMouseUp()
	{
		Time.timeScale = 1.0f;
		if (restart) {
			Application.LoadLevel (Application.loadedLevelName);
		} else {
			Application.LoadLevel (level);
		}
	}
}
