/*
 * Works out what happens when this spore hits something, treating the tags of both objects as
 * colors. OnCollisionEnter picks the case. A different tag kills this spore, and the other object
 * too if it is a spore; on a colored cell it also shifts that cell's strengths toward this spore's
 * color and may convert it with ConvertCell. The same tag feeds the cell and may let it grow. The
 * other object's strengthManager, cached in colStrengthManager, is the shared state that
 * ShiftStrengths, HasHalfStrength and CanGrow read and change.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
	public GameObject flash;							//flash object upon collision
	public GameObject colorChange;
	private strengthManager colStrengthManager;			//reference to the strengthManager of the collided object
	private bool spore;									//if spore has set if collided object is a spore
	public Material deadColor;							//the color when it's dead
	private AudioSource myAudio;
	private float pitchRandom;
	private int soundOn;
	
	// Use this for initialization
	void Start ()
	{
		myAudio = GetComponent<AudioSource> (); //set the audio manager and audio clips
		
		
	}
	
	void OnCollisionEnter (Collision col)
	{
		// Spores spent in an earlier hit carry this tag, so each spore resolves only one
		// collision.
		if (gameObject.tag == "NonDestroy" || col.gameObject.tag == "NonDestroy")
			return;
		
		if (PlayerPrefs.GetInt ("sound") == 1) {		//play the hit sound with a slightly random pitch
			// The integer Random.Range excludes its upper bound, so the offset runs from -0.2 to
			// 0.18 and the pitch from 0.6 to 0.98.
			pitchRandom = Random.Range (-10, 10) * 0.02f;
			myAudio.pitch = 0.8f + pitchRandom;
			myAudio.Play ();
		}
		
		// The other object is expected to carry isSpore; colStrengthManager is refreshed only for
		// non-spores, and the strength helpers rely on that.
		spore = col.gameObject.GetComponent<isSpore> ().spore;
		if (!spore) {
			colStrengthManager = col.gameObject.GetComponent<strengthManager> ();
			if (col.gameObject.tag != "Untagged")
				col.gameObject.GetComponent<material> ().transitionTime = 10f;
		}
		
		string myColor = gameObject.tag;
		
		// A differing tag means a cell or spore of another color, or an untagged object.
		if (col.gameObject.tag != myColor) {			//hit something of another color
			Die (gameObject);
			if (spore && col.gameObject != null)
				Die (col.gameObject);
			SpawnFlash ();
			GetComponent<Rigidbody> ().mass = 0.25f;
			if (spore)
				col.gameObject.GetComponent<Rigidbody> ().mass = 0.25f;
			else if (col.gameObject.tag != "Untagged")
				colStrengthManager.counter = 0f;
			
			// The conversion check runs after the shift, so the hit that lifts the strength to the
			// threshold is the one that converts the cell.
			if (col.gameObject.tag != "Untagged" && !spore && IsColor (myColor)) {
				ShiftStrengths (myColor);
				col.gameObject.GetComponent<material> ().UpdateColor ();
				col.gameObject.GetComponent<boostCell> ().ResetCounter ();
				if (HasHalfStrength (myColor))
					ConvertCell (col.gameObject, myColor);
			}
			
			// Retagging comes last because the tag comparisons above still need the original
			// colors.
			gameObject.tag = "NonDestroy";
			if (spore)
				col.gameObject.tag = "NonDestroy";
		} else if (!spore && myColor != "Black" && IsColor (myColor)) {	//hit a cell of its own color
			// Same color means the spore is absorbed by its own cell; Black spores and
			// spore-on-spore hits skip this branch.
			SpawnFlash ();
			Die (gameObject);
			gameObject.tag = "NonDestroy";
			col.gameObject.GetComponent<boostCell> ().IncrementCounter ();
			// CanGrow has no Black case, which matches the Black exclusion above; once a color
			// reaches colorMax the shift stops, so the other colors are not drained further.
			if (CanGrow (myColor)) {
				ShiftStrengths (myColor);
				col.gameObject.GetComponent<material> ().UpdateColor ();
			}
		}
	}
	
	void SpawnFlash ()
	{
		// The clone is stored back into flash, so a later call copies that clone.
		flash = (GameObject)Instantiate (flash, gameObject.transform.position, Quaternion.Euler (90f, 0f, 0f));
	}
	
	//turn a spore into a dead, shrinking one
	void Die (GameObject target)
	{
		target.GetComponent<Renderer> ().material = deadColor;
		// The target scale is half the current local scale.
		target.GetComponent<moveSpore> ().scaleVector = 0.5f * target.transform.localScale;
		target.GetComponent<moveSpore> ().hasCollided = true;
	}
	
	bool IsColor (string color)
	{
		return color == "White" || color == "Grey" || color == "Black" || color == "Green" || color == "Orange" || color == "Yellow";
	}
	
	//raise the given color and lower all the others
	void ShiftStrengths (string color)
	{
		// For a Green hit, green rises by one and the other five colors each drop by one before
		// LimitStrengths runs.
		colStrengthManager.white += color == "White" ? 1 : -1;
		colStrengthManager.grey += color == "Grey" ? 1 : -1;
		colStrengthManager.green += color == "Green" ? 1 : -1;
		colStrengthManager.orange += color == "Orange" ? 1 : -1;
		colStrengthManager.yellow += color == "Yellow" ? 1 : -1;
		colStrengthManager.black += color == "Black" ? 1 : -1;
		colStrengthManager.LimitStrengths ();
	}
	
	bool HasHalfStrength (string color)
	{
		switch (color) {
		case "White":
			// The test is exact equality, so with a colorMax of 10 it passes only when the
			// strength is exactly 6.
			return colStrengthManager.white == colStrengthManager.colorMax / 2 + 1;
		case "Grey":
			return colStrengthManager.grey == colStrengthManager.colorMax / 2 + 1;
		case "Black":
			return colStrengthManager.black == colStrengthManager.colorMax / 2 + 1;
		case "Green":
			return colStrengthManager.green == colStrengthManager.colorMax / 2 + 1;
		case "Orange":
			return colStrengthManager.orange == colStrengthManager.colorMax / 2 + 1;
		case "Yellow":
			return colStrengthManager.yellow == colStrengthManager.colorMax / 2 + 1;
		}
		return false;
	}
	
	bool CanGrow (string color)
	{
		switch (color) {
		case "White":
			return colStrengthManager.white < colStrengthManager.colorMax;
		case "Grey":
			return colStrengthManager.grey < colStrengthManager.colorMax;
		case "Green":
			return colStrengthManager.green < colStrengthManager.colorMax;
		case "Orange":
			return colStrengthManager.orange < colStrengthManager.colorMax;
		case "Yellow":
			return colStrengthManager.yellow < colStrengthManager.colorMax;
		}
		return false;
	}
	
	//switch the cell over to the given color
	void ConvertCell (GameObject cell, string color)
	{
		// White cells get their trigger collider turned off, while every other color turns it on.
		bool isWhite = color == "White";
		
		if (isWhite)
			cell.GetComponent<initiate> ().TurnOffTriggerCollider ();
		else
			cell.GetComponent<initiate> ().TurnOnTriggerCollider ();
		
		material cellMaterial = cell.GetComponent<material> ();
		switch (color) {
		case "White":
			cellMaterial.ChangeToWhite ();
			break;
		case "Grey":
			cellMaterial.ChangeToGrey ();
			break;
		case "Black":
			cellMaterial.ChangeToBlack ();
			break;
		case "Green":
			cellMaterial.ChangeToGreen ();
			break;
		case "Orange":
			cellMaterial.ChangeToOrange ();
			break;
		case "Yellow":
			cellMaterial.ChangeToYellow ();
			break;
		}
		
		// Retagging means later spores of this color count as its own color and feed it rather
		// than attack it.
		cell.tag = color;
		// Rotation and the line renderer run only on White cells, while autoRotate is enabled for
		// every other color.
		cell.GetComponent<rotation> ().enabled = isWhite;
		cell.GetComponent<LineRenderer> ().enabled = isWhite;
		cell.GetComponent<autoRotate> ().isEnabled = !isWhite;
		
		ciliaManager cilia = cell.GetComponent<ciliaManager> ();
		switch (color) {
		case "White":
			cilia.ChangeCiliaToWhite ();
			break;
		case "Grey":
			cilia.ChangeCiliaToGrey ();
			break;
		case "Black":
			cilia.ChangeCiliaToBlack ();
			break;
		case "Green":
			cilia.ChangeCiliaToGreen ();
			break;
		case "Orange":
			cilia.ChangeCiliaToOrange ();
			break;
		case "Yellow":
			cilia.ChangeCiliaToYellow ();
			break;
		}
		
		// Every color except Grey switches fire on.
		if (color != "Grey")
			cell.GetComponent<Fire> ().fireOn = true;
	}
}
