/*
 * Each frame this turns the object toward the nearest hostile spore inside its trigger and turns
 * firing on while such a spore exists. Spores are dropped once destroyed, once heading more than
 * 60 degrees away, or when tagged NonDestroy. With no spore left, a non-Grey object turns toward
 * the nearest tower of another tag, or failing that the nearest tower of any tag, while a Grey
 * object stops firing. Turning eases toward the target by Slerp scaled by the rotation component's
 * rotationSpeed, and targetObject is reset each frame so no stale target carries over.
 */
using UnityEngine;
using System.Collections.Generic;

public class autoRotate : MonoBehaviour {

	public List<GameObject> spores = new List<GameObject>();
	public List<GameObject> towers = new List<GameObject>();

	/// <summary>
	/// Scratch lists filled and cleared within a single Update call.
	/// </summary>
	private List<GameObject> otherTowers = new List<GameObject>();
	private List<GameObject> otherSpores = new List<GameObject>();

	private GameObject targetObject;
	private float nearDistance;
	private float distance;
	private Quaternion current;

	public bool isEnabled;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isEnabled)
		{
			for(int a=0; a<spores.Count; a++)
			{
				if(spores[a] != null)
				{
					// This is the angle between the spore's forward direction and the line from
					// the spore to this object; above 60 degrees the spore is moving away and is
					// dropped.
					if(Vector3.Angle(spores[a].transform.forward, transform.position - spores[a].transform.position) > 60)
					{
						otherSpores.Add(spores[a]);
					}
					if(spores[a].tag == "NonDestroy")
					{
						otherSpores.Add(spores[a]);
					}
				}
				else
				{
					// Destroyed objects compare equal to null in Unity, so dead entries are
					// collected here for removal.
					otherSpores.Add(spores[a]);
				}
			}

			// Removal happens after the scan so the loop above never indexes a list that is
			// shrinking.
			for(int a=0; a<otherSpores.Count; a++)
			{
				spores.Remove(otherSpores[a]);
			}
			otherSpores.Clear();

			for(int a=0; a<spores.Count; a++)
			{
				if(spores[a] != null)
				{
					// Index 0 seeds the nearest distance; pruning has just removed null entries,
					// so the seed is set whenever the list is non-empty.
					if(a == 0)
					{
						targetObject = spores[a];
						nearDistance = Vector3.Distance(transform.position, spores[a].transform.position);
					}
					else
					{
						distance = Vector3.Distance(transform.position, spores[a].transform.position);
						if(distance < nearDistance)
						{
							nearDistance = distance;
							targetObject = spores[a];
						}
					}
				}
			}

			if(targetObject != null)
			{
				GetComponent<Fire>().fireOn = true;

				var relativePos = targetObject.transform.position - transform.position;
				var targetRot = Quaternion.LookRotation(relativePos);

				current = transform.localRotation;
				// A t of rotationSpeed times deltaTime covers that fraction of the remaining angle
				// each frame; speed 5 at 60 fps closes about 8% of the gap per frame, giving an
				// eased turn.
				transform.localRotation = Quaternion.Slerp(current, targetRot, GetComponent<rotation>().rotationSpeed * Time.deltaTime);
				targetObject = null;
			}
			else
			{
				// Grey objects never aim at towers; with no spore to shoot they just stop firing.
				if(tag != "Grey")
				{

					for(int a=0; a<towers.Count; a++)
					{
						if(towers[a].gameObject.tag != gameObject.tag)
						{
							otherTowers.Add(towers[a]);
						}
					}

					for(int a=0; a<otherTowers.Count; a++)
					{
						if(a == 0)
						{
						targetObject = otherTowers[a];
						nearDistance = Vector3.Distance(transform.position, otherTowers[a].transform.position);
						}
						else
						{
							distance = Vector3.Distance(transform.position, otherTowers[a].transform.position);
							if(distance < nearDistance)
							{
								nearDistance = distance;
								targetObject = otherTowers[a];
							}
						}
					}

					// fireOn is not touched in the tower branches, so it keeps its last value.
					if(targetObject != null)
					{
						var relativePos = targetObject.transform.position - transform.position;
						var targetRot = Quaternion.LookRotation(relativePos);
					
						current = transform.localRotation;
						transform.localRotation = Quaternion.Slerp(current, targetRot, GetComponent<rotation>().rotationSpeed * Time.deltaTime);
					}
					else
					{
						// Reached only when every tower shares this object's tag; the nearest
						// tower of any tag is then used.
						for(int a=0; a<towers.Count; a++)
						{
							if(a == 0)
							{
								targetObject = towers[a];
								nearDistance = Vector3.Distance(transform.position, towers[a].transform.position);
							}
							else
							{
								distance = Vector3.Distance(transform.position, towers[a].transform.position);
								if(distance < nearDistance)
								{
									nearDistance = distance;
									targetObject = towers[a];
								}
							}
						}

						if(targetObject != null)
						{
							var relativePos = targetObject.transform.position - transform.position;
							var targetRot = Quaternion.LookRotation(relativePos);
							
							current = transform.localRotation;
							transform.localRotation = Quaternion.Slerp(current, targetRot, GetComponent<rotation>().rotationSpeed * Time.deltaTime);
						}
					}
				}
				else
				{
					GetComponent<Fire>().fireOn = false;
				}
				targetObject = null;
				otherTowers.Clear();
			}
		}
	}

	/// <summary>
	/// Any entrant with a different tag is added, with no check that it is a spore; entering twice
	/// adds it twice.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(isEnabled)
		{
			if(other.gameObject.tag != gameObject.tag)
			{
				spores.Add(other.gameObject);
			}
		}
	}
}
