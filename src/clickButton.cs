using UnityEngine;
using UnityEngine.UI;

public class clickButton : MonoBehaviour {

	public string level;
	// Use this for initialization
	// Update is called once per frame
	
	void Start () {
	
	}
	void Update () {
	

	}
	void OnMouseUp () {
		
		// Loads by scene name, so it must match a scene in the build.
		Application.LoadLevel(level);
	}
}
