using UnityEngine;
using UnityEngine.UI;

public class frameRate : MonoBehaviour {
	Text frameRateText;
	// Use this for initialization
	void Start () {
		frameRateText = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// This is the frame rate of a single frame; at a time scale of 0 deltaTime is 0 and the
		// result is infinity.
		float frameRate = 1f / Time.deltaTime;

		frameRateText.text = frameRate.ToString ();
	}
}
