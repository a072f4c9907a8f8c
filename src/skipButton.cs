using UnityEngine;

public class skipButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// This is for a UI button; OnMouseUp covers a click on the object itself.
	/// </summary>
	public void skipIntro()
	{
		Application.LoadLevel("mainMenu");
	}
	
	void OnMouseUp()
	{
		Application.LoadLevel("mainMenu");
	}
}
