/*
 * On start, a level-select cell whose level is unlocked in PlayerPrefs becomes a White cell: its
 * tag, material color, strength values and cilia all switch to white.
 */
using UnityEngine;

public class initLevelSelectCell : MonoBehaviour {
	public string level;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt (level) == 1) {
			this.tag = "White";
			this.gameObject.GetComponent<material>().ChangeToWhite();
			// White is set to 7 and every other strength is zeroed, so only white remains.
			this.gameObject.GetComponent<strengthManager>().white = 7;
			this.gameObject.GetComponent<strengthManager>().grey = 0;
			this.gameObject.GetComponent<strengthManager>().green = 0;
			this.gameObject.GetComponent<strengthManager>().orange = 0;
			this.gameObject.GetComponent<strengthManager>().yellow = 0;
			this.gameObject.GetComponent<strengthManager>().black = 0;
			this.gameObject.GetComponent<material>().UpdateColor();
			this.gameObject.GetComponent<ciliaManager>().ChangeCiliaToWhite();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
