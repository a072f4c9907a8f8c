/*
 * Counts hits and, on the twelfth, boosts this object's Fire component for two seconds: the fire
 * interval is quartered, speed rises by 50, and two joints jitter around a saved position.
 * UnBoostCell, scheduled through Invoke, reverses exactly these changes.
 */
using UnityEngine;

public class boostCell : MonoBehaviour {

	public GameObject soundObj;
	public GameObject centerJoint;
	public GameObject centerJoint2;

	public int hitCounter;

	private bool vibrate;
	private Vector3 startPosition;

	void Update()
	{
		if(vibrate == true)
		{
			// Jitter is ±0.035 on x and z around the saved position with y forced to 0; the second
			// joint shakes wider at ±0.05.
			centerJoint.transform.position = new Vector3(startPosition.x + Random.Range(-0.035F, 0.035F), 0, startPosition.z + Random.Range(-0.035F, 0.035F));
			centerJoint2.transform.position = new Vector3(startPosition.x + Random.Range(-0.05F, 0.05F), 0, startPosition.z + Random.Range(-0.05F, 0.05F));
		}
	}


	public void IncrementCounter()
	{
		hitCounter = hitCounter + 1; 
		// Only reaching exactly 12 boosts; BoostCell resets the count, so another 12 hits are
		// needed.
		if(hitCounter == 12)
		{
			BoostCell();
		}
	}

	public void ResetCounter()
	{
		hitCounter = 0; 
	}

	public void BoostCell()
	{
		gameObject.GetComponent<Fire>().fireRate = gameObject.GetComponent<Fire>().fireRate / 4;
		gameObject.GetComponent<Fire>().fireSpeed = gameObject.GetComponent<Fire>().fireSpeed + 50;
		hitCounter = 0;
		// Saving only when not already vibrating keeps a jittered position from becoming the rest
		// point if boosts overlap.
		if(vibrate == false)
		{
			startPosition = centerJoint.transform.position;
		}
		vibrate = true;
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			soundObj.GetComponent<AudioSource>().Play();
		}
		Invoke ("UnBoostCell", 2.0F);
	}

	public void UnBoostCell()
	{
		vibrate = false;
		centerJoint.transform.position = startPosition;
		centerJoint2.transform.position = startPosition;
		// Multiplying by 4 undoes the division, e.g. 1.0 to 0.25 and back; each BoostCell
		// schedules its own undo, so overlapping boosts unwind in turn.
		gameObject.GetComponent<Fire>().fireRate = gameObject.GetComponent<Fire>().fireRate * 4;
		gameObject.GetComponent<Fire>().fireSpeed = gameObject.GetComponent<Fire>().fireSpeed - 50;
	}
}
