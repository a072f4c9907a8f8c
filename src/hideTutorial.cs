using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it only marks an object.
/// </summary>
public class hideTutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
