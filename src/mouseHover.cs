using UnityEngine;

public class mouseHover : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDrag()
	{
		// This prints on every frame of a drag, not on hover.
		print ("mouse hover");
	}
}
