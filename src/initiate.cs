/*
 * For non-menu objects, gathers every object carrying one of six tower tags, drops itself and any
 * tower whose line of sight is blocked, and hands the rest to autoRotate as its towers list.
 * Non-White objects also switch off manual rotation and their line renderer, and re-enable their
 * trigger sphere colliders with a fixed radius.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class initiate : MonoBehaviour {

	public bool menu;
	public List<GameObject> newTowersList = new List<GameObject>();
	/// <summary>
	/// Holds this object's sphere colliders for the trigger toggles below.
	/// </summary>
	Collider[] colliders;

	// Use this for initialization
	void Start () {
		
		if (!menu) {
			colliders = GetComponents<SphereCollider> ();


			//turn off our rotation script
			if (gameObject.tag != "White") {
				gameObject.GetComponent<rotation> ().enabled = false;
				gameObject.GetComponent<LineRenderer> ().enabled = false;
				gameObject.GetComponent<autoRotate> ().isEnabled = true;
			}

		
		//find all the towers
		var white = GameObject.FindGameObjectsWithTag ("White");
		var grey = GameObject.FindGameObjectsWithTag("Grey");
		var green = GameObject.FindGameObjectsWithTag("Green");
		var orange = GameObject.FindGameObjectsWithTag("Orange");
		var yellow = GameObject.FindGameObjectsWithTag("Yellow");
		var black = GameObject.FindGameObjectsWithTag("Black");
		var allTowers = white.Concat(grey).Concat (green).Concat (orange).Concat (yellow).Concat(black).ToArray();
		gameObject.GetComponent<autoRotate> ().towers = allTowers.ToList ();

		
		gameObject.GetComponent<autoRotate> ().towers.Remove (gameObject);

			for (int i = 0; i < gameObject.GetComponent<autoRotate>().towers.Count; i++)
			{

				
				Vector3 relativePos = gameObject.GetComponent<autoRotate> ().towers [i].transform.position - transform.position;
				RaycastHit hit;

				// A tower counts as visible only when the first thing the ray hits is that tower;
				// if the ray hits nothing at all, the tower stays in the list.
				if (Physics.Raycast (transform.position, relativePos, out hit)) {

					if (hit.transform == gameObject.GetComponent<autoRotate> ().towers [i].transform) {
						
						Debug.DrawLine (transform.position, hit.point);
					} else {
						Debug.DrawLine (transform.position, hit.point, Color.red);

						newTowersList.Add (gameObject.GetComponent<autoRotate> ().towers [i]);
					}
				}
			}

			// Blocked towers are removed after the scan so that the loop above does not skip
			// entries by shrinking the list it indexes.
			for (int i = 0; i < newTowersList.Count; i++) {
				gameObject.GetComponent<autoRotate> ().towers.Remove (newTowersList [i]);
			}
		

			
		if (gameObject.tag != "White") {
			TurnOnTriggerCollider ();

		}

		}

	}


	public void TurnOffTriggerCollider()
	{
			// Only trigger sphere colliders are toggled; solid ones keep their state. Requires
			// Start to have filled colliders, so menu objects must not call this.
			foreach (SphereCollider item in colliders) {
			if (item.isTrigger) {
				item.enabled = false;
			}
		}

	}

	public void TurnOnTriggerCollider()
	{
	foreach (SphereCollider item in colliders) {
			if (item.isTrigger) {
				item.enabled = true;
			item.radius = 0.3f;
			}
			}
	}
}
