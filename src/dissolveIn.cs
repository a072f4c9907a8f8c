/*
 * Fades a RawImage in and then out, timed by a frame counter rather than by seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class dissolveIn : MonoBehaviour {

	private RawImage slide_logo;

	private int timer;
	void Start()
	{
		slide_logo = GetComponent<RawImage>();
		print(slide_logo);
		// Starting at zero alpha hides the image until the fade begins.
		slide_logo.canvasRenderer.SetAlpha(0.0f);
	}

	void Update () 
	{
		timer++;

		// Frame 30 starts a 2.5 second fade in and frame 180 a 1 second fade out, so the start
		// times vary with frame rate.
		if(timer == 30)
		{
			slide_logo.CrossFadeAlpha (1.0f, 2.5f, false); // Full alpha
		}

		if(timer == 180)
		{
			slide_logo.CrossFadeAlpha(0, 1.0f, false); // No alpha
		}


		
	}
}
