/*
 * Plays a splash sequence driven by a running timer: the logo starts hidden, fades in between 0.5
 * and 2 seconds, fades out after 2.5 seconds, and once past 3.5 seconds the mainMenu scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class fadeIn : MonoBehaviour {

	float timer;
	public RawImage slide_logo;
	RawImage slide_logoC;
	// Use this for initialization
	void Start () {
		slide_logoC = slide_logo.GetComponent<RawImage>();
		slide_logoC.canvasRenderer.SetAlpha(0.0f);
	}
	
	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;

		if (timer > .5f && timer < 2f)
		{
			slide_logoC.CrossFadeAlpha(1.0f,.5f,false);
		
		}
		
		
		
		if (timer > 2.5 && timer < 4.5)
		{
			slide_logoC.CrossFadeAlpha(0.0f,.25f,false);
		}
		
		if (timer > 3.5)
		{
			Application.LoadLevel("mainMenu");
		}
}
}
