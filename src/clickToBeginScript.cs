using UnityEngine;

public class clickToBeginScript : MonoBehaviour {

	public GameObject parentObject;

	// Use this for initialization
	void Start () 
	{
		// Pauses time-scaled work such as firing, turning and Invoke until tapped.
		Time.timeScale = 0.0F;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnMouseDown()
	{
		// OnMouseDown needs a collider on this object.
		Time.timeScale = 1.0F;
		Destroy(parentObject);
	}
}
