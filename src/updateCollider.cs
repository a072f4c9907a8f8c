using UnityEngine;

public class updateCollider : MonoBehaviour {
	public GameObject[] joints;
	private float length;
	private SphereCollider col;
	public Vector3 avgPos;
	// Use this for initialization
	void Start () {
		col = this.gameObject.GetComponent<SphereCollider> ();
		// The count is read once here, so joints added to the array later are not averaged.
		length = joints.Length;
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < length; i++) {
			avgPos += joints[i].transform.localPosition;
		}
		// The collider centre sits at the mean local position of the joints. avgPos is cleared
		// after each use, so the sum never carries over between frames.
		col.center = avgPos / length;
		avgPos = Vector3.zero;

	}
}
