/*
 * Pinch zoom for the camera: with exactly two touches, the change in finger separation since the
 * previous frame moves the camera's height, clamped between 30 and 50.
 */
using UnityEngine;

public class cameraZoom : MonoBehaviour {

	Touch touchZero;
	Touch touchOne;

	Vector2 touchZeroPrevPos;
	Vector2 touchOnePrevPos;

	float prevTouchDeltaMag;
	float touchDeltaMag;

	float deltaMagnitudeDiff;

	Vector3 newPos;
	public float zoomSpeed = 0.5F;
	// Use this for initialization
	void Start () {
		newPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount == 2)
		{
			touchZero = Input.GetTouch(0);
			touchOne = Input.GetTouch(1);

			touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// Positive when the fingers close together, so a pinch raises the camera; separation
			// falling from 200 to 180 pixels with zoomSpeed 0.5 lifts y by 10.
			deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			newPos.y += deltaMagnitudeDiff * zoomSpeed;
			newPos.y = Mathf.Clamp(newPos.y, 30, 50);

			// newPos carries y between frames, but x and z come from the transform so only height
			// changes.
			newPos.x = transform.position.x;
			newPos.z = transform.position.z;

			transform.position = newPos;
		}
	}
}
