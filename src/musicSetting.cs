/*
 * Music toggle: Start sets the icon's texture offset from the saved music flag, and each click
 * flips and saves the flag, pauses or resumes the shared gameMusic audio source, and swaps the
 * icon.
 */
using UnityEngine;

public class musicSetting : MonoBehaviour 
{

	public GameObject musicIcon;
	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("music") == 1)
		{

			musicIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f,0.375f));
		}
		
		// A missing key reads as 0 and shows the off icon; a value other than 0 or 1 matches
		// neither branch, and a click then switches music on.
		if(PlayerPrefs.GetInt("music") == 0)
		{

			musicIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.0625f,0.375f));
		}
		

	}


	void OnMouseUp ()
	{
		if(PlayerPrefs.GetInt("music") == 1)
		{

			PlayerPrefs.SetInt ("music", 0);
			PlayerPrefs.Save();

			gameMusic.Instance.GetComponent<AudioSource>().Pause();
			musicIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0.0625f,0.375f));

		}
		else
		{

			PlayerPrefs.SetInt ("music", 1);
			PlayerPrefs.Save();

			gameMusic.Instance.GetComponent<AudioSource>().UnPause();
			musicIcon.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0f,0.375f));

		}
	}
}
