/*
 * Tracks six color strengths for an object and lets its tag drive them. Start fills the strength
 * that matches the tag to colorMax. Every 7.5 seconds Update raises that color by one, lowers the
 * other five by one, clamps all of them to 0..colorMax, and has the material component recolor
 * over 3 seconds. The tag is read again at each tick, so a retagged object drifts toward its new
 * color.
 */
using UnityEngine;
public class strengthManager : MonoBehaviour {
	/// <summary>
	/// Upper bound for every strength, enforced by LimitStrengths.
	/// </summary>
	public int colorMax;
	public int white;
	public int grey;
	public int green;
	public int orange;
	public int yellow;
	public int black;
	/// <summary>
	/// Seconds since the last tick; it is reset to 0 rather than reduced, so time past 7.5 is
	/// dropped.
	/// </summary>
	public float counter;

	// Use this for initialization
	void Start () {

		// Only the strength that matches the tag is seeded; the others keep their inspector
		// values, and an object with none of these tags seeds nothing.
		if (this.gameObject.tag == "White") {
			white = colorMax;
		}
		if (this.gameObject.tag == "Grey") {
			grey = colorMax;
		}
		if (this.gameObject.tag == "Green") {
			green = colorMax;
		}
		if (this.gameObject.tag == "Orange") {
			orange = colorMax;
		}
		if (this.gameObject.tag == "Yellow") {
			yellow = colorMax;
		}
		if (this.gameObject.tag == "Black") {
			black = colorMax;
		}
	}
	
	// Update is called once per frame
	void Update () {
		counter += Time.deltaTime;
		if (counter > 7.5f) {
			counter = 0f;
			// Example with colorMax 7 on a White object: white 5 and grey 2 become white 6 and
			// grey 1, while strengths already at 0 drop to -1 and are clamped back to 0.
			if (this.tag == "White") {
				white = white + 1;
				grey = grey -1;
				green = green - 1;
				orange = orange - 1;
				yellow = yellow - 1;
				black = black - 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
			if (this.tag == "Grey") {
				white = white - 1;
				grey = grey + 1;
				green = green - 1;
				orange = orange - 1;
				yellow = yellow - 1;
				black = black - 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
			if (this.tag == "Green") {
				white = white - 1;
				grey = grey - 1;
				green = green + 1;
				orange = orange - 1;
				yellow = yellow - 1;
				black = black - 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
			if (this.tag == "Orange") {
				white = white - 1;
				grey = grey - 1;
				green = green - 1;
				orange = orange + 1;
				yellow = yellow - 1;
				black = black - 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
			if (this.tag == "Yellow") {
				white = white - 1;
				grey = grey - 1;
				green = green - 1;
				orange = orange - 1;
				yellow = yellow + 1;
				black = black - 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
			if (this.tag == "Black") {
				white = white - 1;
				grey = grey - 1;
				green = green - 1;
				orange = orange - 1;
				yellow = yellow - 1;
				black = black + 1;
				LimitStrengths ();
				this.gameObject.GetComponent<material> ().transitionTime = 3.0f;
				this.gameObject.GetComponent<material> ().UpdateColor ();
			}
		}
	}
	/// <summary>
	/// Clamps every strength into 0..colorMax, checking the lower bound first, so with a negative
	/// colorMax every strength would end at colorMax.
	/// </summary>
	public void LimitStrengths() {
		if (white < 0) {
			white = 0;
		}
		if (grey < 0) {
			grey = 0;
		}
		if (green < 0) {
			green = 0;
		}
		if (orange < 0) {
			orange = 0;
		}
		if (yellow < 0) {
			yellow = 0;
		}
		if (black < 0) {
			black = 0;
		}
		if (white > colorMax) {
			white = colorMax;
		}
		if (grey > colorMax) {
			grey = colorMax;
		}
		if (green > colorMax) {
			green = colorMax;
		}
		if (orange > colorMax) {
			orange = colorMax;
		}
		if (yellow > colorMax) {
			yellow = colorMax;
		}
		if (black > colorMax) {
			black = colorMax;
		}

	}
}
