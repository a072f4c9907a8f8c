using UnityEngine;

public class spring : MonoBehaviour {
	public GameObject targetObj;
	private float elasticity;
	private float velocity;
	private float targetGoal;
	private float currentY;
	private Vector3 target;
	public float weight;
	public float stiffness;
	public float damping;
	public float speed;
	private Vector3 rotation = new Vector3(0,0,0);
	private Vector3 objRotation;
	private float currentY2;
	private float lastRotY;
	private float yDifference;
	private float rotDirection;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		targetGoal = targetObj.transform.rotation.eulerAngles.y;
		currentY = this.transform.rotation.eulerAngles.y;
		// This spring follows the target's Y angle and is scaled down by weight.
		elasticity = Mathf.DeltaAngle(currentY, targetGoal)/weight;
		velocity += elasticity * stiffness;
		// A damping of 0 keeps full velocity, and a damping of 1 wipes it out each frame.
		velocity *= 1 - damping;
		// Only the Y axis is driven, so X and Z rotation stay at 0.
		rotation.y = currentY + (velocity * speed);
		this.transform.rotation = Quaternion.Euler(rotation);
	}
}
