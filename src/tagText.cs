using UnityEngine;

public class tagText : MonoBehaviour {
	public GameObject parent;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The text is refreshed every frame, so it always shows the parent's current tag.
		this.gameObject.GetComponent<TextMesh> ().text = parent.tag;
	}
}
