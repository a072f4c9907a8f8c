using UnityEngine;

public class tweenTest : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		// The object grows to 1.7 over 5 seconds with a bounce at the end.
		LeanTween.scale (obj, new Vector3 (1.7f, 1.7f, 1.7f), 5.0f).setEase (LeanTweenType.easeOutBounce);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
