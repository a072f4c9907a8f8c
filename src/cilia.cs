using UnityEngine;

public class cilia : MonoBehaviour {

	public GameObject cell;
	public GameObject joint0;
	public GameObject joint1;
	public GameObject joint2;
	public GameObject joint3;

	private float x;
	private float y;

	private float lastAngle;
	private float newAngle;

	public GameObject ciliaMesh;

	// Use this for initialization
	void Start () 
	{
		x = joint0.transform.position.x - cell.transform.position.x;
		y = joint0.transform.position.z - cell.transform.position.z;
		// Yaws the root joint to point away from the cell centre on the XZ plane. Atan2(x, z)
		// gives 0° along +z.
		joint0.transform.rotation = Quaternion.Euler(0, Mathf.Atan2 (x, y) * Mathf.Rad2Deg, 0);
		lastAngle = Mathf.Atan2 (x, y) * Mathf.Rad2Deg;
	}
	
	// Update is called once per frame
	void Update () 
	{
		x = joint0.transform.position.x - cell.transform.position.x;
		y = joint0.transform.position.z - cell.transform.position.z;
		


		newAngle = Mathf.Atan2 (x, y) * Mathf.Rad2Deg;
		// Torque is proportional to the frame's change in bearing around the cell, so the cilium
		// swings against the cell's turning.
		joint1.GetComponent<Rigidbody>().AddTorque(new Vector3(0, -(Mathf.DeltaAngle(lastAngle, newAngle)*100*Time.deltaTime),0));

		lastAngle = Mathf.Atan2 (x, y) * Mathf.Rad2Deg;

		// Copied tip-first, so each joint takes the previous frame's rotation of the joint nearer
		// the root, giving a one-frame lag per segment.
		joint3.transform.rotation = joint2.transform.rotation;
		joint2.transform.rotation = joint1.transform.rotation;
		joint1.transform.rotation = joint0.transform.rotation;
	}
}
