/*
 * Gives the object its own material built from the assigned shader, then each frame grows it and
 * lowers the shader's opacity, freeing that material when the object is destroyed.
 */
using UnityEngine;

public class colorChange : MonoBehaviour {

	private Material mat;
	public Shader colorChangeShader;
	public Texture objTexture;
	private Renderer rend;
	private float transparency = 1.0f;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		rend.material.shader = colorChangeShader;
		mat = new Material(colorChangeShader);
		Destroy(rend.material);
		rend.material = mat;

		if (tag == "White") {
			rend.material.SetColor ("_Color", new Color32(154, 251, 255, 255));
			rend.material.SetTexture ("_Diffuse", objTexture);
			rend.material.SetTextureScale ("_Diffuse", new Vector2 (0.0625f, 0.0625f));
			rend.material.SetTextureOffset ("_Diffuse", new Vector2 (0.0625f, 0.4375f));
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale *= 1.005f;
		// Opacity starts at 1 and drops 0.005 per frame, so it reaches zero after 200 frames.
		transparency -= 0.005f;
		rend.material.SetFloat ("_Opacity", transparency);
	}

	void OnDestroy () {
		Destroy (mat);
	}
}
