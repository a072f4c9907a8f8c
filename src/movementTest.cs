using UnityEngine;

public class movementTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// The object grows to 1.7 on press and shrinks back to 1 when the pointer leaves, over
		// 0.25 s each way.
		LeanTween.scale (gameObject, new Vector3(1.7f, 1.7f,1.7f), 0.25f).setEase (LeanTweenType.easeOutCubic);
	}
	void OnMouseExit()
	{
		LeanTween.scale (gameObject, new Vector3(1.0f, 1.0f,1.0f), 0.25f).setEase (LeanTweenType.easeOutCubic);
	}
}
