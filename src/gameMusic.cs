/*
 * Keeps one persistent music object across scene loads; duplicates destroy themselves, and the
 * kept instance sets the music and sound preferences to 1.
 */
using UnityEngine;

public class gameMusic : MonoBehaviour {

	private static gameMusic instance = null;
	public static gameMusic Instance {
		get { return instance; }
	}

	void Awake(){
		
		
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}

		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("sound", 1);

		DontDestroyOnLoad(this.gameObject);
	}
}
