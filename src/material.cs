/*
 * Styles one cell's material and animates it. Start replaces the renderer's material with a new
 * one built from cellShader. It then gives that material a starting colour, normal map and outline
 * chosen by the GameObject's tag. UpdateColor blends six colour strengths read from
 * strengthManager into target values for the main, emissive and normal colours, and Update eases
 * the material toward those targets each frame. Until UpdateColor first runs, a -1 sentinel stops
 * Update from touching the colours. The ChangeTo methods swap the normal map and outline colour
 * and widen the outline, which Update then fades away.
 */
using UnityEngine;

public class material : MonoBehaviour {

    /// <summary>
    /// Material built from cellShader in Start; it becomes the renderer's material and is destroyed
    /// again in OnDestroy.
    /// </summary>
    private Material mat;

    public Shader cellShader;

    /// <summary>
    /// Normal maps per colour; there is no black texture, so the Black and Grey cases both use
    /// greyCellNormal.
    /// </summary>
    public Texture whiteCellNormal;
    public Texture greenCellNormal;
    public Texture greyCellNormal;
    public Texture orangeCellNormal;
    public Texture yellowCellNormal;

    /// <summary>
    /// Start takes its Renderer from this object and calls methods on the result, so it needs one.
    /// </summary>
    public GameObject meshObj;

    /// <summary>
    /// Public, but Start overwrites it with the Renderer found on meshObj, so a value set in the
    /// inspector is not kept.
    /// </summary>
    public Renderer rend;

    /// <summary>
    /// Scales the per-frame Lerp factor in Update; Start sets it to 10, replacing any inspector
    /// value.
    /// </summary>
    public float transitionTime;

    /// <summary>
    /// Per-colour contributions filled by UpdateColor. Each is a fixed weight on a 0–255 scale
    /// times that colour's strength, for the main colour, emissive and normal colour channels.
    /// </summary>
    private float whiteColorAmountR, whiteColorAmountG, whiteColorAmountB, whiteEmissiveAmountR, whiteEmissiveAmountG, whiteEmissiveAmountB, whiteNormalAmountR, whiteNormalAmountG, whiteNormalAmountB;
    private float greyColorAmountR, greyColorAmountG, greyColorAmountB, greyEmissiveAmountR, greyEmissiveAmountG, greyEmissiveAmountB, greyNormalAmountR, greyNormalAmountG, greyNormalAmountB;
    private float greenColorAmountR, greenColorAmountG, greenColorAmountB, greenEmissiveAmountR, greenEmissiveAmountG, greenEmissiveAmountB, greenNormalAmountR, greenNormalAmountG, greenNormalAmountB;
    private float orangeColorAmountR, orangeColorAmountG, orangeColorAmountB, orangeEmissiveAmountR, orangeEmissiveAmountG, orangeEmissiveAmountB, orangeNormalAmountR, orangeNormalAmountG, orangeNormalAmountB;
    private float yellowColorAmountR, yellowColorAmountG, yellowColorAmountB, yellowEmissiveAmountR, yellowEmissiveAmountG, yellowEmissiveAmountB, yellowNormalAmountR, yellowNormalAmountG, yellowNormalAmountB;
    private float blackColorAmountR, blackColorAmountG, blackColorAmountB, blackEmissiveAmountR, blackEmissiveAmountG, blackEmissiveAmountB, blackNormalAmountR, blackNormalAmountG, blackNormalAmountB;

    /// <summary>
    /// Target channels in 0–1 form: the sums of the contributions divided by 255. redColorAmount
    /// doubles as a flag, where -1 means no target has been computed yet.
    /// </summary>
    private float redColorAmount, greenColorAmount, blueColorAmount;
    private float redEmissiveAmount, greenEmissiveAmount, blueEmissiveAmount;
    private float redNormalAmount, greenNormalAmount, blueNormalAmount;

    /// <summary>
    /// Scratch values rewritten on every pass through Update; nothing in them carries over between
    /// frames.
    /// </summary>
    private float currentColorR, currentColorG, currentColorB;
    private float nextColorR, nextColorG, nextColorB;

    private float currentEmissiveR, currentEmissiveG, currentEmissiveB;
    private float nextEmissiveR, nextEmissiveG, nextEmissiveB;

    private float currentNormalR, currentNormalG, currentNormalB;
    private float nextNormalR, nextNormalG, nextNormalB;

	void Start () {

        rend = meshObj.GetComponent<Renderer>();
        rend.material.shader = cellShader;

        // Reading rend.material gives the renderer its own material instance. That instance is
        // destroyed here and replaced by mat, so it is not left behind and mat is the one
        // OnDestroy releases.
        mat = new Material(cellShader);
        Destroy(rend.material);
        rend.material = mat;

        // Width 0 means no outline; the ChangeTo methods raise it and Update fades it back.
        rend.material.SetFloat("_OutlineWidth", 0f);

        // The tags are tested one by one, so an object with none of these six tags keeps the
        // shader's default values.
        if (gameObject.tag == "White")
        {
            // Color32 channels are 0–255 bytes that Unity turns into 0–1 floats, and those floats
            // are what Update later reads back and eases.
            rend.material.SetColor("_Color", new Color32(154, 251, 255, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(23, 23, 94, 255));

            rend.material.SetTexture("_Normal", whiteCellNormal);
            rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
            // Random.Range with int arguments excludes the upper bound, so each offset component
            // is one of -1.00 to 0.99 in steps of 0.01, giving each cell a different patch of the
            // normal map.
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(25, 14, 69, 255));

            rend.material.SetColor("_OutlineColor", new Color32(133, 255, 250, 255));
        }

        if (gameObject.tag == "Green")
        {
            rend.material.SetColor("_Color", new Color32(0, 180, 24, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(73, 86, 26, 255));

            rend.material.SetTexture("_Normal", greenCellNormal);
            // Green uses a normal scale of 0.4; the other tags use 0.5.
            rend.material.SetTextureScale("_Normal", new Vector2(0.4f, 0.4f));
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(39, 68, 255, 255));

            rend.material.SetColor("_OutlineColor", new Color32(105, 255, 99, 255));
        }

        // Black and Grey share the base colour and normal map. They differ in emissive (0 against
        // 131 per channel), normal tint and outline colour.
        if (gameObject.tag == "Black")
        {
            rend.material.SetColor("_Color", new Color32(135, 135, 135, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(0, 0, 0, 255));

            rend.material.SetTexture("_Normal", greyCellNormal);
            rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(116, 85, 240, 255));

            rend.material.SetColor("_OutlineColor", new Color32(68, 68, 68, 255));
        }

        if (gameObject.tag == "Orange")
        {
            rend.material.SetColor("_Color", new Color32(219, 73, 73, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(54, 29, 1, 255));

            rend.material.SetTexture("_Normal", orangeCellNormal);
            rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(39, 68, 255, 255));

            rend.material.SetColor("_OutlineColor", new Color32(255, 132, 0, 255));
        }

        if (gameObject.tag == "Yellow")
        {
            rend.material.SetColor("_Color", new Color32(228, 255, 62, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(126, 74, 45, 255));

            rend.material.SetTexture("_Normal", yellowCellNormal);
            rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(39, 68, 255, 255));

            rend.material.SetColor("_OutlineColor", new Color32(209, 255, 45, 255));
        }

        if (gameObject.tag == "Grey")
        {
            rend.material.SetColor("_Color", new Color32(135, 135, 135, 255));
            rend.material.SetFloat("_FresnelMultiplier", 0.4f);
            rend.material.SetColor("_EmissiveColor", new Color32(131, 131, 131, 255));

            rend.material.SetTexture("_Normal", greyCellNormal);
            rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
            rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));
            rend.material.SetColor("_NormalColor", new Color32(235, 47, 255, 255));

            rend.material.SetColor("_OutlineColor", new Color32(167, 167, 167, 255));
        }

        // -1 marks that no UpdateColor target exists yet, so Update leaves the colours set above
        // untouched until UpdateColor runs.
        redColorAmount = -1f;
        // With this value the Lerp factor in Update is deltaTime * 10.
        transitionTime = 10f;
	}
	
	void Update () {
        if (redColorAmount != -1f)
        {
            // The current value is read back from the material each frame, so the progress of the
            // fade lives in the material itself rather than in fields.
            currentColorR = rend.material.GetColor("_Color").r;
            currentColorG = rend.material.GetColor("_Color").g;
            currentColorB = rend.material.GetColor("_Color").b;
            // Each frame moves a channel by deltaTime * transitionTime of the remaining gap. At 60
            // fps that is 10/60 ≈ 0.17, so a channel at 0.6 heading for 0.1 becomes about 0.517.
            // Mathf.Lerp clamps the fraction to 1, so a frame longer than 0.1 s jumps straight to
            // the target.
            nextColorR = Mathf.Lerp(currentColorR, redColorAmount, Time.deltaTime * transitionTime);
            nextColorG = Mathf.Lerp(currentColorG, greenColorAmount, Time.deltaTime * transitionTime);
            nextColorB = Mathf.Lerp(currentColorB, blueColorAmount, Time.deltaTime * transitionTime);

            currentEmissiveR = rend.material.GetColor("_EmissiveColor").r;
            currentEmissiveG = rend.material.GetColor("_EmissiveColor").g;
            currentEmissiveB = rend.material.GetColor("_EmissiveColor").b;
            nextEmissiveR = Mathf.Lerp(currentEmissiveR, redEmissiveAmount, Time.deltaTime * transitionTime);
            nextEmissiveG = Mathf.Lerp(currentEmissiveG, greenEmissiveAmount, Time.deltaTime * transitionTime);
            nextEmissiveB = Mathf.Lerp(currentEmissiveB, blueEmissiveAmount, Time.deltaTime * transitionTime);

            currentNormalR = rend.material.GetColor("_NormalColor").r;
            currentNormalG = rend.material.GetColor("_NormalColor").g;
            currentNormalB = rend.material.GetColor("_NormalColor").b;
            nextNormalR = Mathf.Lerp(currentNormalR, redNormalAmount, Time.deltaTime * transitionTime);
            nextNormalG = Mathf.Lerp(currentNormalG, greenNormalAmount, Time.deltaTime * transitionTime);
            nextNormalB = Mathf.Lerp(currentNormalB, blueNormalAmount, Time.deltaTime * transitionTime);

            // Alpha is written as 1, and all three colours are rewritten every frame while a
            // target exists, even after it has been reached.
            rend.material.SetColor("_Color", new Color(nextColorR, nextColorG, nextColorB, 1f));
            rend.material.SetColor("_EmissiveColor", new Color(nextEmissiveR, nextEmissiveG, nextEmissiveB, 1f));
            rend.material.SetColor("_NormalColor", new Color(nextNormalR, nextNormalG, nextNormalB, 1f));
        }

        // The exact-zero test skips the fade when no outline is shown, as after Start.
        if(rend.material.GetFloat("_OutlineWidth") != 0)
        {
            // The fraction here is plain deltaTime, so the outline shrinks far slower than the
            // colours change: at 60 fps, 0.025 becomes about 0.0246 after one frame.
            rend.material.SetFloat("_OutlineWidth", Mathf.Lerp(rend.material.GetFloat("_OutlineWidth"), 0, Time.deltaTime));
        }
    }

	void OnDestroy () {
        // Materials made with new Material are not destroyed along with the GameObject, so mat is
        // destroyed here.
        Destroy(mat);
    }

    /// <summary>
    /// Each ChangeTo method gives a new normal map and scale, a fresh random offset, and the
    /// outline colour Start uses for that tag. None of them sets _Color, _EmissiveColor or
    /// _NormalColor; those only move toward UpdateColor targets.
    /// </summary>
    public void ChangeToWhite()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        rend.material.SetTexture("_Normal", whiteCellNormal);
        rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        // Raises the outline to 0.025, which Update then fades toward 0, giving a brief highlight.
        rend.material.SetFloat("_OutlineWidth", 0.025f);
        rend.material.SetColor("_OutlineColor", new Color32(133, 255, 250, 255));
    }

    public void ChangeToBlack()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        // Black uses the grey normal map, as in Start.
        rend.material.SetTexture("_Normal", greyCellNormal);
        rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        rend.material.SetFloat("_OutlineWidth", 0.025f);
        rend.material.SetColor("_OutlineColor", new Color32(68, 68, 68, 255));
    }

    public void ChangeToGreen()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        rend.material.SetTexture("_Normal", greenCellNormal);
        // 0.4 matches the Green scale in Start.
        rend.material.SetTextureScale("_Normal", new Vector2(0.4f, 0.4f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        rend.material.SetFloat("_OutlineWidth", 0.025f);
        rend.material.SetColor("_OutlineColor", new Color32(105, 255, 99, 255));
    }

    public void ChangeToOrange()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        rend.material.SetTexture("_Normal", orangeCellNormal);
        rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        rend.material.SetFloat("_OutlineWidth", 0.025f);  
        rend.material.SetColor("_OutlineColor", new Color32(255, 132, 0, 255));
    }

    public void ChangeToYellow()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        rend.material.SetTexture("_Normal", yellowCellNormal);
        rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        rend.material.SetFloat("_OutlineWidth", 0.025f);
        rend.material.SetColor("_OutlineColor", new Color32(209, 255, 45, 255));
    }

    public void ChangeToGrey()
    {
        rend.material.SetFloat("_FresnelMultiplier", 0.4f);

        rend.material.SetTexture("_Normal", greyCellNormal);
        rend.material.SetTextureScale("_Normal", new Vector2(0.5f, 0.5f));
        rend.material.SetTextureOffset("_Normal", new Vector2(Random.Range(-100, 100) * 0.01f, Random.Range(-100, 100) * 0.01f));

        rend.material.SetFloat("_OutlineWidth", 0.025f);
        rend.material.SetColor("_OutlineColor", new Color32(167, 167, 167, 255));
    }

    /// <summary>
    /// Recomputes colour targets from this object's strengthManager fields white, black, green,
    /// orange, yellow and grey. It needs to run after a strength change for the look to follow, and
    /// its first call switches on the easing in Update.
    /// </summary>
    public void UpdateColor()
    {
        // Each contribution is a per-channel weight times the colour's strength, so a strength of
        // 0 drops that colour out of the mix.
        whiteColorAmountR = 22 * gameObject.GetComponent<strengthManager>().white;
        whiteColorAmountG = 35 * gameObject.GetComponent<strengthManager>().white;
        whiteColorAmountB = 36 * gameObject.GetComponent<strengthManager>().white;

        whiteEmissiveAmountR = 3 * gameObject.GetComponent<strengthManager>().white;
        whiteEmissiveAmountG = 3 * gameObject.GetComponent<strengthManager>().white;
        whiteEmissiveAmountB = 13 * gameObject.GetComponent<strengthManager>().white;

        whiteNormalAmountR = 3 * gameObject.GetComponent<strengthManager>().white;
        whiteNormalAmountG = 2 * gameObject.GetComponent<strengthManager>().white;
        whiteNormalAmountB = 9 * gameObject.GetComponent<strengthManager>().white;

        // Black and Grey share the main-colour weights 19, 19, 19 but differ in emissive and
        // normal weights.
        blackColorAmountR = 19 * gameObject.GetComponent<strengthManager>().black;
        blackColorAmountG = 19 * gameObject.GetComponent<strengthManager>().black;
        blackColorAmountB = 19 * gameObject.GetComponent<strengthManager>().black;

        // At any strength Black adds nothing to the emissive sums.
        blackEmissiveAmountR = 0 * gameObject.GetComponent<strengthManager>().black;
        blackEmissiveAmountG = 0 * gameObject.GetComponent<strengthManager>().black;
        blackEmissiveAmountB = 0 * gameObject.GetComponent<strengthManager>().black;

        blackNormalAmountR = 16 * gameObject.GetComponent<strengthManager>().black;
        blackNormalAmountG = 12 * gameObject.GetComponent<strengthManager>().black;
        blackNormalAmountB = 34 * gameObject.GetComponent<strengthManager>().black;

        greenColorAmountR = 0 * gameObject.GetComponent<strengthManager>().green;
        greenColorAmountG = 25 * gameObject.GetComponent<strengthManager>().green;
        greenColorAmountB = 3 * gameObject.GetComponent<strengthManager>().green;

        greenEmissiveAmountR = 10 * gameObject.GetComponent<strengthManager>().green;
        greenEmissiveAmountG = 12 * gameObject.GetComponent<strengthManager>().green;
        greenEmissiveAmountB = 3 * gameObject.GetComponent<strengthManager>().green;

        greenNormalAmountR = 5 * gameObject.GetComponent<strengthManager>().green;
        greenNormalAmountG = 9 * gameObject.GetComponent<strengthManager>().green;
        greenNormalAmountB = 36 * gameObject.GetComponent<strengthManager>().green;

        orangeColorAmountR = 31 * gameObject.GetComponent<strengthManager>().orange;
        orangeColorAmountG = 10 * gameObject.GetComponent<strengthManager>().orange;
        orangeColorAmountB = 10 * gameObject.GetComponent<strengthManager>().orange;

        orangeEmissiveAmountR = 7 * gameObject.GetComponent<strengthManager>().orange;
        orangeEmissiveAmountG = 4 * gameObject.GetComponent<strengthManager>().orange;
        orangeEmissiveAmountB = 0 * gameObject.GetComponent<strengthManager>().orange;

        // Green, orange and yellow share the normal weights 5, 9, 36.
        orangeNormalAmountR = 5 * gameObject.GetComponent<strengthManager>().orange;
        orangeNormalAmountG = 9 * gameObject.GetComponent<strengthManager>().orange;
        orangeNormalAmountB = 36 * gameObject.GetComponent<strengthManager>().orange;

        yellowColorAmountR = 32 * gameObject.GetComponent<strengthManager>().yellow;
        yellowColorAmountG = 36 * gameObject.GetComponent<strengthManager>().yellow;
        yellowColorAmountB = 8 * gameObject.GetComponent<strengthManager>().yellow;

        yellowEmissiveAmountR = 18 * gameObject.GetComponent<strengthManager>().yellow;
        yellowEmissiveAmountG = 10 * gameObject.GetComponent<strengthManager>().yellow;
        yellowEmissiveAmountB = 6 * gameObject.GetComponent<strengthManager>().yellow;

        yellowNormalAmountR = 5 * gameObject.GetComponent<strengthManager>().yellow;
        yellowNormalAmountG = 9 * gameObject.GetComponent<strengthManager>().yellow;
        yellowNormalAmountB = 36 * gameObject.GetComponent<strengthManager>().yellow;

        greyColorAmountR = 19 * gameObject.GetComponent<strengthManager>().grey;
        greyColorAmountG = 19 * gameObject.GetComponent<strengthManager>().grey;
        greyColorAmountB = 19 * gameObject.GetComponent<strengthManager>().grey;

        greyEmissiveAmountR = 18 * gameObject.GetComponent<strengthManager>().grey;
        greyEmissiveAmountG = 18 * gameObject.GetComponent<strengthManager>().grey;
        greyEmissiveAmountB = 18 * gameObject.GetComponent<strengthManager>().grey;

        greyNormalAmountR = 33 * gameObject.GetComponent<strengthManager>().grey;
        greyNormalAmountG = 6 * gameObject.GetComponent<strengthManager>().grey;
        greyNormalAmountB = 36 * gameObject.GetComponent<strengthManager>().grey;

        // 1 / (255 / sum) equals sum / 255, turning the 0–255 scale into the 0–1 colour range.
        // With white strength 1 and all others 0, the targets are 22/255 ≈ 0.086, 35/255 ≈ 0.137
        // and 36/255 ≈ 0.141. If every strength is 0, 255f/0 is infinity and the target becomes 0.
        // Nothing caps the result, so large strengths give targets above 1.
        redColorAmount = 1f / (255f / (whiteColorAmountR + blackColorAmountR + greenColorAmountR + orangeColorAmountR + yellowColorAmountR + greyColorAmountR));
        greenColorAmount = 1f / (255f / (whiteColorAmountG + blackColorAmountG + greenColorAmountG + orangeColorAmountG + yellowColorAmountG + greyColorAmountG));
        blueColorAmount = 1f / (255f / (whiteColorAmountB + blackColorAmountB + greenColorAmountB + orangeColorAmountB + yellowColorAmountB + greyColorAmountB));

        // Emissive and normal targets follow the same sum-over-255 rule with their own weights.
        redEmissiveAmount = 1f / (255f / (whiteEmissiveAmountR + blackEmissiveAmountR + greenEmissiveAmountR + orangeEmissiveAmountR + yellowEmissiveAmountR + greyEmissiveAmountR));
        greenEmissiveAmount = 1f / (255f / (whiteEmissiveAmountG + blackEmissiveAmountG + greenEmissiveAmountG + orangeEmissiveAmountG + yellowEmissiveAmountG + greyEmissiveAmountG));
        blueEmissiveAmount = 1f / (255f / (whiteEmissiveAmountB + blackEmissiveAmountB + greenEmissiveAmountB + orangeEmissiveAmountB + yellowEmissiveAmountB + greyEmissiveAmountB));

        redNormalAmount = 1f / (255f / (whiteNormalAmountR + blackNormalAmountR + greenNormalAmountR + orangeNormalAmountR + yellowNormalAmountR + greyNormalAmountR));
        greenNormalAmount = 1f / (255f / (whiteNormalAmountG + blackNormalAmountG + greenNormalAmountG + orangeNormalAmountG + yellowNormalAmountG + greyNormalAmountG));
        blueNormalAmount = 1f / (255f / (whiteNormalAmountB + blackNormalAmountB + greenNormalAmountB + orangeNormalAmountB + yellowNormalAmountB + greyNormalAmountB));
    }
}
