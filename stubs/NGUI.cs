// Stand-in for the NGUI UI kit: the widgets hold their values; the tweens ease their target as the
// host's frames pass. Nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	float sliderValue;
	// Clamped to 0..1, as the scripts rely on.
	public float value { get { return sliderValue; } set { sliderValue = Math.Clamp(value, 0f, 1f); } }
}

public class UIButtonColor : MonoBehaviour
{
	// True while the button is held.
	public bool pressWhat;
}

public class UIButton : UIButtonColor { }

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	protected void Update()
	{
		// Runs once and holds at 1; NGUI's tweener also has loop and ping-pong styles.
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		Apply(factor);
	}

	protected abstract void Apply(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		var tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		return tween;
	}

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localEulerAngles = Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = Lerp(from, to, factor); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		var tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to, value = 1f;
	/// <summary>
	/// Only the stored value changes; NGUI's TweenAlpha sets the alpha of its widget.
	/// </summary>
	protected override void Apply(float factor) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		return tween;
	}
}
