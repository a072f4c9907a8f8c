/*
 * At start, gives each sub-joint a cilium clone with a 3-in-10 chance, parents it there at a fixed
 * local offset, links it back to this object as its cell and colors it by this object's tag.
 * Spawned cilia are kept in ciliaList so the ChangeCiliaTo methods can later recolor all of them
 * with one material.
 */
using UnityEngine;
using System.Collections.Generic;

public class ciliaManager : MonoBehaviour {
	
	public GameObject cilia;
	public Material white;
	public Material grey;
	public Material green;
	public Material orange;
	public Material yellow;
	public Material black;
	private GameObject ciliaClone;

	public GameObject[] subJoints;

	private int myRandom;

	public List<GameObject> ciliaList = new List<GameObject>(); 

	void Start () 
	{
		ciliaClone = cilia;
		for(int a=0; a<subJoints.Length; a++)
		{
			// Integer Random.Range(1, 11) yields 1 to 10, so values 1 to 3 give the 3-in-10
			// chance.
			myRandom = Random.Range(1, 11);
			if(myRandom <= 3)
			{
				// The spawn position and rotation given here are replaced by the local values
				// below once the clone is parented.
				ciliaClone = Instantiate(cilia, new Vector3(0,0,0), Quaternion.Euler(0,90,0)) as GameObject;
				// cilia measures its bearing around this cell from Start onward; Start runs later,
				// before the clone's first Update, so setting the link right after Instantiate is
				// in time.
				ciliaClone.gameObject.GetComponent<cilia>().cell = gameObject;
				// Parenting first means the scale, angles and position below are relative to the
				// sub-joint.
				ciliaClone.transform.parent = subJoints[a].transform;
				ciliaClone.transform.localScale = new Vector3(1,1,1);
				ciliaClone.transform.localEulerAngles = new Vector3(0,90,0);
				ciliaClone.transform.localPosition = new Vector3(-0.055F, -0.04F, 0);

				ciliaList.Add(ciliaClone);

				// A tag matching none of the six leaves the prefab's own material.
				if(tag == "White")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = white;
				}
				if(tag == "Green")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = green;
				}
				if(tag == "Grey")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = grey;
				}
				if(tag == "Orange")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = orange;
				}
				if(tag == "Yellow")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = yellow;
				}
				if(tag == "Black")
				{
					ciliaClone.GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = black;
				}
			}
		}
	}

	/// <summary>
	/// Recolors only the cilia spawned in Start; the other five ChangeCiliaTo methods repeat this
	/// with their own material.
	/// </summary>
	public void ChangeCiliaToWhite()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = white;
		}
	}

	public void ChangeCiliaToGrey()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = grey;
		}
	}

	public void ChangeCiliaToGreen()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = green;
		}
	}

	public void ChangeCiliaToOrange()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = orange;
		}
	}

	public void ChangeCiliaToYellow()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = yellow;
		}
	}

	public void ChangeCiliaToBlack()
	{
		for(int a=0; a<ciliaList.Count; a++)
		{
			ciliaList[a].GetComponent<cilia>().ciliaMesh.GetComponent<Renderer>().material = black;
		}
	}
}
