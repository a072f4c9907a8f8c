using UnityEngine;

public class pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown () {
		// Time stops completely here; resumePlay and loadLevelQuick set the scale back to 1.
		Time.timeScale = 0;
	}
}
