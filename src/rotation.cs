/*
 * Lets the player aim a White, non-menu object by dragging: the drag records a world-space mouse
 * point and draws a line to it, and each frame the object slerps its yaw toward that point while
 * the line fades.
 */
using UnityEngine;
public class rotation : MonoBehaviour {
	public float rotationSpeed;
	Vector3 mousePosition;
	float alphaVarStart;
	float alphaVarEnd;
	Color32 lineColorStart;
	Color32 lineColorEnd;
	Quaternion current;
	Vector3 relativePos;
	LineRenderer line; 
	// Use this for initialization
	void Start () {

		line = GetComponent<LineRenderer>();
		lineColorStart = new Color (0.686f,1.0f,1.0f,0.0f);
		lineColorEnd = new Color (0.686f,1.0f,1.0f,0.0f);
		line.SetColors (lineColorStart,lineColorEnd);
		line.SetPosition (0,transform.position);
		line.SetPosition (1,transform.position);
	}
	
	// Update is called once per frame
	void Update () {

		// A zero point means no drag has happened yet, so nothing turns until the first drag.
		if (mousePosition != Vector3.zero) {
			relativePos = mousePosition - transform.position;
			Quaternion target = Quaternion.LookRotation (relativePos);
			// Keeping only the y and w components leaves a rotation about the vertical axis; Slerp
			// then moves a rotationSpeed * deltaTime fraction of the way each frame.
			target.x = 0;
			target.z = 0;
			current = transform.localRotation;
			transform.localRotation = Quaternion.Slerp (current, target, rotationSpeed * Time.deltaTime);

			//adjust the drag alpha levels
			if (lineColorStart.a > 0) {
				// The start end fades at 4.0 per second and the far end at 2.5, so the line
				// disappears from the object outward.
				alphaVarStart -= 4.0f*Time.deltaTime;
			}
			if (lineColorEnd.a > 0) {
				alphaVarEnd -= 2.5f*Time.deltaTime;
			}
			if (lineColorStart.a < 0) {
				lineColorStart.a = 0;
			}
			if (lineColorEnd.a < 0) {
				lineColorEnd.a = 0;
			}
			lineColorStart = new Color (0.686f,1.0f,1.0f,alphaVarStart);
			lineColorEnd = new Color (0.686f,1.0f,1.0f,alphaVarEnd);
			line.SetColors (lineColorStart,lineColorEnd);
		}
	}
	void OnMouseDrag() {
		if (this.gameObject.tag == "White" && !this.gameObject.GetComponent<initiate>().menu) {
			mousePosition = Input.mousePosition;
			// Using the camera height as depth puts the world point on the plane y = 0 when the
			// camera looks straight down.
			mousePosition.z = Camera.main.transform.position.y;
			mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);
			line.SetPosition (0,transform.position);
			line.SetPosition (1,mousePosition);
			alphaVarStart = 1.0f;
			alphaVarEnd = 1.0f;
			lineColorStart.a = 255;
			lineColorEnd.a = 255;
			line.SetColors (lineColorStart,lineColorEnd);
		}
	}
	void OnMouseDown() {
		if (this.gameObject.tag == "White" && !this.gameObject.GetComponent<initiate>().menu) {
			Camera.main.gameObject.GetComponent<moveCamera> ().onObject = true;
		}
	}
}
