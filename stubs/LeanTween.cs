// A small working replacement for the LeanTween tweening library (see README.md): scale tweens
// with the two eases the scripts use, run frame by frame by the engine stand-in.
using UnityEngine;

public enum LeanTweenType { linear, easeOutCubic, easeOutBounce }

public static class LeanTween
{
	/// <summary>Scales the object to the given scale over time seconds.</summary>
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		LTDescr tween = gameObject.AddComponent<LTDescr>();
		tween.from = gameObject.transform.localScale;
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

/// <summary>A running tween: a script on the tweened object that sets its scale each frame.</summary>
public class LTDescr : MonoBehaviour
{
	internal Vector3 from, to;
	internal float time, passed;
	LeanTweenType ease;

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	static float Eased(LeanTweenType ease, float t)
	{
		if (ease == LeanTweenType.easeOutCubic) return (t - 1) * (t - 1) * (t - 1) + 1;
		if (ease != LeanTweenType.easeOutBounce) return t;
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	void Update()
	{
		passed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp(passed / time, 0, 1);
		transform.localScale = from + (to - from) * Eased(ease, t);
		if (t >= 1) Destroy(this);
	}
}
