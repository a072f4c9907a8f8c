// Part of the plain stand-in for the Unity engine (see README.md): the UnityEngine.UI graphics the
// scripts use. Nothing is drawn; each graphic keeps its canvas alpha and cross-fades it frame by frame.
namespace UnityEngine.UI
{
	public class CanvasRenderer
	{
		float alpha = 1;
		internal float target = 1, speed;
		public void SetAlpha(float alpha) { this.alpha = target = alpha; speed = 0; }
		public float GetAlpha() => alpha;
		internal void Fade(float dt)
		{
			if (speed > 0) alpha = alpha < target ? System.Math.Min(target, alpha + speed * dt) : System.Math.Max(target, alpha - speed * dt);
		}
	}

	public class Graphic : MonoBehaviour
	{
		public CanvasRenderer canvasRenderer { get; private set; } = new CanvasRenderer();
		bool ignoreTimeScale;

		/// <summary>Moves the canvas alpha to alpha over duration seconds.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			float gap = System.Math.Abs(alpha - canvasRenderer.GetAlpha());
			canvasRenderer.target = alpha;
			this.ignoreTimeScale = ignoreTimeScale;
			if (duration <= 0) canvasRenderer.SetAlpha(alpha);
			else canvasRenderer.speed = gap / duration;
		}

		void Update() => canvasRenderer.Fade(ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
	}

	public class RawImage : Graphic { }
	public class Image : Graphic { }
	public class Text : Graphic
	{
		public string text;
	}
}
