/*
 * Sound toggle: Start picks the icon's texture offset from the saved sound flag, and each click
 * flips and saves the flag and swaps the icon; no audio source is touched here.
 */
using UnityEngine;

public class soundSetting : MonoBehaviour 
{

	public GameObject soundIcon;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			
			soundIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(.75f,0.4375f));
		}
		
		// A missing key reads as 0, so a first run shows the off icon.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			
			soundIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.813f,0.4375f));
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseUp ()
	{
		if(PlayerPrefs.GetInt("sound") == 1)
		{
			
			PlayerPrefs.SetInt ("sound", 0);
			PlayerPrefs.Save();
			
			soundIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.813f,0.4375f));
			
		}
		else
		{
			
			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.Save();
			
			soundIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(.75f,0.4375f));
			
		}
	}
}
